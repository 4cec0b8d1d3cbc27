using UnityEngine;

/// <summary>
/// One row of the Move message; pooled by ComMoveDTO.
/// </summary>
public class PositionDTO
{
	public int worldID;
	public Vector3 position;
	public short rotation;
	public short state;

	public void SetData(int worldID, float x, float y, float z, short rotation, short state)
	{
		this.worldID = worldID;
		position = new Vector3(x, y, z);
		this.rotation = rotation;
		this.state = state;
	}
}
