/*
 * Passes the argument list straight to winProfileRanking.SetFromCom, without queuing it through
 * the dispatcher.
 */
using System.Collections;

public class comProfileRanking : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		winProfileRanking.SetFromCom(D);
	}
}
