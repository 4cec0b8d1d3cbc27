/// <summary>
/// MAX is the number of categories and must stay last.
/// </summary>
public enum SlotCategory
{
	Skill1,
	Skill2,
	Skill3,
	Skill4,
	Inventory,
	MAX
}
