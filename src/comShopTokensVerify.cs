/*
 * Hands the argument list to winShopTokens.ServerVerify directly, without queuing it through the
 * dispatcher.
 */
using System.Collections;

public class comShopTokensVerify : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		winShopTokens.ServerVerify(D);
	}
}
