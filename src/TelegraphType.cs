/// <summary>
/// Telegraph shape of a skill, cast from SkillInitDTO's first entry.
/// </summary>
public enum TelegraphType
{
	Aim,
	Angle,
	Circle,
	Rect
}
