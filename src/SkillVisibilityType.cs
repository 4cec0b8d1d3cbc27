/// <summary>
/// None: the skill fires on release with no telegraph; Visible: a telegraph shows while held.
/// </summary>
public enum SkillVisibilityType
{
	None,
	Visible
}
