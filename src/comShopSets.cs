/*
 * Passes the argument list straight to winShopSets.SetFromCom, without queuing it through the
 * dispatcher.
 */
using System.Collections;

public class comShopSets : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		winShopSets.SetFromCom(D);
	}
}
