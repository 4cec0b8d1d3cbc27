/*
 * Command handler that stores its argument list D in ComEventSystem.comMove, replacing any earlier
 * value.
 */
using System.Collections;

public class comMove : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		ComEventSystem.comMove = D;
	}
}
