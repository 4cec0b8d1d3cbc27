using System.Collections;
using UnityEngine;

/// <summary>
/// One character of the woInfo message: [?, uid, wid, ?, side, avatar id, user name, x, y, z,
/// health percent] (ints, two strings, three floats, int); entries 0 and 3 are not read here.
/// Pooled by ComWorldInfoDTO, so holders keep a Clone.
/// </summary>
public class WorldCharacterObjectInfoDTO
{
	public int uid;
	public int worldID;
	public int side;
	public string avatarID;
	public string userName;
	public Vector3 position;
	public int healthPercent;

	public void SetData(ArrayList data)
	{
		uid = (int)data[1];
		worldID = (int)data[2];
		side = (int)data[4];
		avatarID = (string)data[5];
		userName = (string)data[6];
		position = new Vector3((float)data[7], (float)data[8], (float)data[9]);
		healthPercent = (int)data[10];
	}

	public WorldCharacterObjectInfoDTO Clone()
	{
		return (WorldCharacterObjectInfoDTO)MemberwiseClone();
	}
}
