/*
 * Command handler that stores the received list D in ComEventSystem.comRemoveObject.
 */
using System.Collections;

public class comRemoveWO : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		ComEventSystem.comRemoveObject = D;
	}
}
