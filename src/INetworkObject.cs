using UnityEngine;

/// <summary>
/// Anything the world server knows by a world id (wid).
/// </summary>
public interface INetworkObject
{
    Transform transform { get; }
}
