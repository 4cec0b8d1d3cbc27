/// <summary>
/// Progress of one asset load: its name, the fraction done and its place among all.
/// </summary>
public class LoadingAssetData
{
    public string name;
    public float progress;
    public int index;
    public int count;

    public LoadingAssetData(string name)
    {
        this.name = name;
    }

    public void UpdateData(float progress, int index, int count)
    {
        this.progress = progress;
        this.index = index;
        this.count = count;
    }
}
