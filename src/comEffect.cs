/*
 * Command handler that stores the received list D in the ComEventSystem.comEffects field.
 */
using System.Collections;
using UnityToolbag;

public class comEffect : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		ComEventSystem.comEffects = D;
	}
}
