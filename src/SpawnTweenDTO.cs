using System.Collections;
using UnityEngine;

/// <summary>
/// A spawned asset's move from its spawn point to position [x, y, z] over time seconds.
/// </summary>
public class SpawnTweenDTO
{
	public float time;
	public Vector3 position;

	public SpawnTweenDTO(float time, ArrayList position)
	{
		this.time = time;
		this.position = new Vector3((float)position[0], (float)position[1], (float)position[2]);
	}

	public override string ToString()
	{
		return $"to {position} in {time}s";
	}
}
