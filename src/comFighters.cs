/*
 * Command handler that stores the received argument list D in ComEventSystem.comFighters.
 */
using System.Collections;
using UnityToolbag;

public class comFighters : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		ComEventSystem.comFighters = D;
	}
}
