using System.Collections;

/// <summary>
/// A hit of the Attack message: [attacker wid, target wid, button, damage] (int, int, short, int).
/// </summary>
public class AttackedDataDTO
{
	public int attackerID;
	public int targetID;
	public short buttonID;
	public int damage;

	public AttackedDataDTO(ArrayList data)
	{
		attackerID = (int)data[0];
		targetID = (int)data[1];
		buttonID = (short)data[2];
		damage = (int)data[3];
	}
}
