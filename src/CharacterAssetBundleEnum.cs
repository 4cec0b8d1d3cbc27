/// <summary>
/// Character model names, each also the name of the asset bundle holding that model.
/// </summary>
public enum CharacterAssetBundleEnum
{
    gangsta,
    wrestler
}
