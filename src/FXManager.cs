/*
 * Spawn instantiates a fresh copy of a prefab at a position and rotation, with no pooling.
 */
using UnityEngine;

public static class FXManager
{
	public static T Spawn<T>(T fx, Vector3 position, Quaternion rotation) where T : Object
	{
		return Object.Instantiate(fx, position, rotation);
	}
}
