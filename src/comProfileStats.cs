/*
 * Passes the argument list straight to winProfileStats.SetFromCom, without queuing it through the
 * dispatcher.
 */
using System.Collections;

public class comProfileStats : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		winProfileStats.SetFromCom(D);
	}
}
