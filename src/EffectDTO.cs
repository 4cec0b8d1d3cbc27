using System.Collections;

/// <summary>
/// A status effect on a character: [wid, effect key, count] (int, string, int).
/// </summary>
public class EffectDTO
{
	public int worldID;
	public string key;
	public int count;

	public void UpdateData(ArrayList data)
	{
		worldID = (int)data[0];
		key = (string)data[1];
		count = (int)data[2];
	}
}
