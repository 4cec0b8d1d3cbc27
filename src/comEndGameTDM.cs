/*
 * Queues a call through Dispatcher.InvokeAsync that passes D to WorldCanvas's endGameTDM panel
 * through SetFromCom.
 */
using System.Collections;
using UnityToolbag;

public class comEndGameTDM : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		Dispatcher.InvokeAsync(delegate
		{
			Singleton<WorldCanvas>.Instance.endGameTDM.SetFromCom(D);
		});
	}
}
