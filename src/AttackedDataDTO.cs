using System.Collections;

/// <summary>
/// A hit of the Attack message: [attacker wid, target wid, button, damage] (int, int, short, int).
/// </summary>
public class AttackedDataDTO
{
	public int attackerID;
	public int targetID;

	public AttackedDataDTO(ArrayList data)
	{
		attackerID = (int)data[0];
		targetID = (int)data[1];
	}
}
