/*
 * Pooled explosion effect: it is placed at the owner with a fixed rotation, plays its particle
 * system, shakes the isometric camera when m_isMine is set, and returns to the pool once its
 * particles have finished.
 */
using Talteno.Pooling;
using DG.Tweening;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(PoolMember))]
public class WrestlerExplosionFX : FXEffect
{

    [SerializeField]
    private ParticleSystem particleSystem;

    private Quaternion rotation = Quaternion.AngleAxis(-90, Vector3.left);

    /// <summary>
    /// Shared by all instances and looked up from Camera.main on first use.
    /// </summary>
    private static IsometricCamera _isoCamera;
    private static IsometricCamera isoCamera
    {
        get
        {
            if (_isoCamera == null)
            {
                _isoCamera = Camera.main.GetComponent<IsometricCamera>();
            }

            return _isoCamera;
        }
    }

    public override void Initialize(bool isMine, Transform owner, Transform transformToTrack)
    {
        transform.position = owner.position;
        transform.rotation = rotation;
        base.Initialize(isMine, owner, transformToTrack);
        
        particleSystem?.Play();

        if (m_isMine)
        {
            isoCamera.ShakeCamera(5.0f, .5f);
        }
        StartCoroutine(CheckIfAlive());
    }

    private IEnumerator CheckIfAlive()
    {
        while (particleSystem != null)
        {
            // Checked every half second; IsAlive(true) also counts child particle systems, so the
            // return waits until all of them have finished.
            yield return new WaitForSeconds(0.5f);
            if (!particleSystem.IsAlive(true))
            {
                poolMember.ReturnToPool();
            }
        }
    }
}
