/*
 * Command handler that stores the received list D in ComEventSystem.comAttack, overwriting earlier
 * data.
 */
using System.Collections;
using UnityToolbag;

public class comAttack : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		ComEventSystem.comAttack = D;
	}
}
