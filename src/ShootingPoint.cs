/*
 * Plays a muzzle-flash particle effect at this point whenever the parent AnimationProxy raises
 * OnShootFX for this point's hand or for both hands. The effect is instantiated on the first
 * matching shot and moved to this point's position and rotation before each play.
 */
using UnityEngine;

public class ShootingPoint : MonoBehaviour
{
    public AnimationProxy.ShootingHand shootingHand;
    
    private ParticleSystem _particleFX;
    private ParticleSystem particleFX
    {
        get
        {
            if (_particleFX == null)
            {
                _particleFX = Instantiate(FXEffectLibrary.gangstaMuzzleEffect);
            }

            return _particleFX;
        }
    }

    private AnimationProxy _animationProxy;

    void Start()
    {
        _animationProxy = GetComponentInParent<AnimationProxy>();
        if (_animationProxy != null)
        {
            _animationProxy.OnShootFX += OnShootFX;
        }
    }

    void OnDestroy()
    {
        if (_animationProxy != null)
        {
            _animationProxy.OnShootFX -= OnShootFX;
        }
        // Checks the field, not the property, so a point that never fired does not create an
        // effect just to destroy it.
        if (_particleFX != null)
        {
            Destroy(_particleFX.gameObject);
        }
    }

    private void OnShootFX(AnimationProxy.ShootingHand hand)
    {
        Logger.Log("OnShootFX");
        if(shootingHand == hand || hand == AnimationProxy.ShootingHand.Both) 
        {
            this.particleFX.transform.position = transform.position;
            this.particleFX.transform.rotation = transform.rotation;
            particleFX.Play();
        }
    }
}
