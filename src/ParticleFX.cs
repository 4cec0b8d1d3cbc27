/*
 * Places the effect at its owner and plays every child particle system, inactive children
 * included. From then on LateUpdate keeps it on the followed transform. A coroutine checks every
 * half second whether any child system is still alive, and once none is, it stops following and
 * returns the object to its pool.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// A particle effect that can follow a transform. Run through Initialize, it returns to its pool
/// once no particle is alive.
/// </summary>
public class ParticleFX : FXEffect
{
    public Transform transformToFollow;

    public override void Initialize(bool isMine, Transform owner, Transform otherTransform)
    {
        base.Initialize(isMine, owner, otherTransform);
        transform.position = owner.position;
        transformToFollow = owner;
        StartParticles();
        StartCoroutine(ReturnWhenDone());
    }

    public void StartParticles()
    {
        foreach (ParticleSystem particles in GetComponentsInChildren<ParticleSystem>(true))
        {
            particles.Play();
        }
    }

    public void StopParticles()
    {
        gameObject.SetActive(false);
    }

    private IEnumerator ReturnWhenDone()
    {
        // Waits before the first check, so the systems that were just played get half a second
        // before IsAlive is asked.
        do
        {
            yield return new WaitForSeconds(0.5f);
        } while (IsAlive());
        transformToFollow = null;
        poolMember.ReturnToPool();
    }

    private bool IsAlive()
    {
        // Without includeInactive, systems on inactive children are not counted here, though
        // StartParticles played them.
        foreach (ParticleSystem particles in GetComponentsInChildren<ParticleSystem>())
        {
            if (particles.IsAlive(true)) return true;
        }
        return false;
    }

    private void LateUpdate()
    {
        if (transformToFollow != null)
        {
            transform.position = transformToFollow.position;
        }
    }
}
