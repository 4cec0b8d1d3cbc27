using UnityEngine;

public static class FXManager
{
	/// <summary>
	/// A live copy of the fx prefab at that place.
	/// </summary>
	public static T Spawn<T>(T fx, Vector3 position, Quaternion rotation) where T : Object
	{
		return Object.Instantiate(fx, position, rotation);
	}
}
