/*
 * Command handler that stores the received list D in ComEventSystem.comSkillsInit.
 */
using System.Collections;
using UnityToolbag;

public class comSkills : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		ComEventSystem.comSkillsInit = D;
	}
}
