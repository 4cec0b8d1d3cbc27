/*
 * Reads two ints from D, then queues a call that passes them to WorldCanvas's infoTDM.Set.
 */
using System.Collections;
using UnityToolbag;

public class comInfoTDM : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		int p = (int)D[0];
		int p2 = (int)D[1];
		Dispatcher.InvokeAsync(delegate
		{
			Singleton<WorldCanvas>.Instance.infoTDM.Set(p, p2);
		});
	}
}
