using Talteno.Pooling;
using UnityEngine;

/// <summary>
/// Base of the pooled effects a character runs (`RunFX`): Initialize places it for its owner.
/// </summary>
public class FXEffect : MonoBehaviour
{
    protected bool m_isMine;

    private PoolMember _poolMember;
    protected PoolMember poolMember
    {
        get
        {
            if (_poolMember == null)
            {
                _poolMember = GetComponent<PoolMember>();
                if (_poolMember == null)
                {
                    _poolMember = gameObject.AddComponent<PoolMember>();
                }
            }
            return _poolMember;
        }
    }

    /// <summary>
    /// isMine: the owner is the local player; otherTransform: a second object the effect tracks,
    /// may be null.
    /// </summary>
    public virtual void Initialize(bool isMine, Transform owner, Transform otherTransform)
    {
        m_isMine = isMine;
    }
}
