/*
 * Command handler that stores the received list D in ComEventSystem.comCoolDown, overwriting the
 * previous one.
 */
using System.Collections;
using UnityToolbag;

public class comCoolDown : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		ComEventSystem.comCoolDown = D;
	}
}
