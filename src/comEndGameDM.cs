/*
 * Queues a call through Dispatcher.InvokeAsync that logs receipt and passes D to WorldCanvas's
 * endGameDM panel.
 */
using System.Collections;
using UnityToolbag;

public class comEndGameDM : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		Dispatcher.InvokeAsync(delegate
		{
			Logger.Log("comEndGameDM");
			Singleton<WorldCanvas>.Instance.endGameDM.SetFromCom(D);
		});
	}
}
