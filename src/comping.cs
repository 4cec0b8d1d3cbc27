/*
 * Command handler that stores the received argument list D in ComEventSystem.comPing.
 */
using System.Collections;

public class comPing : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		ComEventSystem.comPing = D;
	}
}
