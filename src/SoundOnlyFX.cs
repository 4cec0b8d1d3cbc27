/*
 * Runs the base effect setup, then immediately returns itself to the pool.
 */
using UnityEngine;

public class SoundOnlyFX : FXEffect
{
    public override void Initialize(bool isMine, Transform owner, Transform otherTransfrom)
    {
        base.Initialize(isMine, owner, otherTransfrom);
        poolMember.ReturnToPool();
    }
}
