using Talteno.Pooling;
using UnityEngine;

/// <summary>
/// Base of the pooled world assets the server spawns by name (`Spawn`) and removes (`RemoveWO`).
/// </summary>
public class NetworkAsset : MonoBehaviour
{
    public void ReturnToPool()
    {
        GetComponent<PoolMember>().ReturnToPool();
    }
}
