/// <summary>
/// Character animations, numbered as the Anim message sends them.
/// </summary>
public enum AnimID
{
	Idle = 0,
	Attack = 1,
	Skill1 = 2,
	Skill2 = 3,
	Skill3 = 4,
	Skill4 = 5,
	Hit = 6,
	KO = 7
}
