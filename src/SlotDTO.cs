/// <summary>
/// An equipment slot and the id of the card in it (null when empty).
/// </summary>
public class SlotDTO
{
	public SlotCategory slotCategory;
	public string cardID;
}
