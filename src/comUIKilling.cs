/*
 * Queues uiKilling.SetFromCom(D) through Dispatcher.InvokeAsync instead of running it right away.
 */
using System.Collections;
using UnityToolbag;

public class comUIKilling : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		Dispatcher.InvokeAsync(delegate
		{
			uiKilling.SetFromCom(D);
		});
	}
}
