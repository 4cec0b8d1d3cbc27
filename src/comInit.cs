/*
 * Stores the received list D in ComEventSystem.comInitArrayList, and also declares a static error
 * flag.
 */
using System.Collections;
using UnityToolbag;

public class comInit : COM
{
	public static bool error;

	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		ComEventSystem.comInitArrayList = D;
	}
}
