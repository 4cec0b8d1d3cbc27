/*
 * Passes the argument list straight to winShopTokens.SetFromCom, without queuing it through the
 * dispatcher.
 */
using System.Collections;

public class comShopTokens : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		winShopTokens.SetFromCom(D);
	}
}
