/*
 * Queues an update of the wait UI from D, together with playing the slain announcement sound.
 */
using System.Collections;
using UnityToolbag;

public class comWait : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		Dispatcher.InvokeAsync(delegate
		{
			uiWait.SetFromCom(D);
			AudioManager.PlaySFX_Announce(AudioID.UA_You_Have_Been_Slain);
		});
	}
}
