using UnityEngine;

/// <summary>
/// Animator parameter ids, and the kind of an animation id (AnimID) from the Anim message.
/// </summary>
public static class AnimationParamsID
{
	public enum AnimationType
	{
		Normal,
		KO
	}

	public static readonly int motion = Animator.StringToHash("Motion");

	public static AnimationType GetAnimationType(short animationID)
	{
		return animationID == (short)AnimID.KO ? AnimationType.KO : AnimationType.Normal;
	}
}
