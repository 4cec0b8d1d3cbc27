using System;
using UnityEngine;

/// <summary>
/// A camera placement a lobby view asks for: world position and Euler rotation.
/// </summary>
[Serializable]
public class CameraData
{
    public Vector3 position;
    public Vector3 rotation;
}
