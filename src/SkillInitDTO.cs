using System;
using System.Collections;

/// <summary>
/// One skill of the Skills message. The skill at index i sits on action button i (Rewired
/// action CallbackActionsStorer.actions[i]); its list is [telegraph type, visibility,
/// isDirectional, canUseCancelButton, range, width] (int, int, bool, bool, float, float).
/// </summary>
public class SkillInitDTO
{
	public int actionID;
	public short buttonID;
	public TelegraphType type;
	public SkillVisibilityType visibility;
	public bool isDirectional;
	public bool CanUseCancelButton;
	public float range;
	public float width;

	public SkillInitDTO(int index, ArrayList data)
	{
		actionID = CallbackActionsStorer.actions[index];
		buttonID = GetButtonID(actionID);
		type = (TelegraphType)(int)data[0];
		visibility = (SkillVisibilityType)(int)data[1];
		isDirectional = (bool)data[2];
		CanUseCancelButton = (bool)data[3];
		range = (float)data[4];
		width = (float)data[5];
	}

	/// <summary>
	/// The button number the world server knows (0 to 4, as AwsomeCoolDownIndicator and the skill
	/// icons number them) for a Rewired action id; -1 if unknown.
	/// </summary>
	public static short GetButtonID(int actionID)
	{
		return (short)Array.IndexOf(CallbackActionsStorer.actions, actionID);
	}

	public override string ToString()
	{
		return $"skill {buttonID} (action {actionID}): {type}, {visibility}, range {range}, width {width}";
	}
}
