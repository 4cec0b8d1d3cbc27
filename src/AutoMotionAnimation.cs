using UnityEngine;

/// <summary>
/// Feeds the animator's motion parameter with the speed the object really moves at, so in-place
/// animations follow movement done by others (network tweens, movers); 0 while stunned.
/// </summary>
public class AutoMotionAnimation : MonoBehaviour
{
    public Animator animator;
    public bool isStuned;

    private Vector3 m_lastPosition;

    private void OnEnable()
    {
        m_lastPosition = transform.position;
    }

    private void Update()
    {
        if (Time.deltaTime <= 0f) return;

        float motion = isStuned ? 0f : Vector3.Distance(transform.position, m_lastPosition) / Time.deltaTime;
        m_lastPosition = transform.position;
        if (animator != null)
        {
            animator.SetFloat(AnimationParamsID.motion, motion);
        }
    }
}
