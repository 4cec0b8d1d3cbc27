/*
 * Passes the argument list straight to winProfileHistory.SetFromCom, without queuing it through
 * the dispatcher.
 */
using System.Collections;

public class comProfileHistory : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		winProfileHistory.SetFromCom(D);
	}
}
