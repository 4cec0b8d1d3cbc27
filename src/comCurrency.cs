/*
 * Command handler that stores its argument list D in ComEventSystem.comCurrency, replacing any
 * earlier value.
 */
using System.Collections;
using UnityToolbag;

public class comCurrency : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		ComEventSystem.comCurrency = D;
	}
}
