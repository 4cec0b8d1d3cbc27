using System;
using UnityEngine;

/// <summary>
/// Sits on a character model beside its Animator: plays the animations the server names and passes
/// the model's shot events on to its ShootingPoints.
/// </summary>
public class AnimationProxy : MonoBehaviour
{
    public enum ShootingHand
    {
        Both,
        Left,
        Right
    }

    private static readonly int ANIMATION_ID = Animator.StringToHash("AnimationID");
    private static readonly int ANIMATION_SPEED = Animator.StringToHash("AnimationSpeed");

    public Action<ShootingHand> OnShootFX;

    public void RunAnimation(short animationID, float animationSpeed)
    {
        Animator animator = GetComponent<Animator>();
        animator.SetFloat(ANIMATION_SPEED, animationSpeed);
        animator.SetFloat(ANIMATION_ID, animationID);
    }
}
