/*
 * Reads an announcement table and an AudioID from D, then queues a call that updates the
 * announcement UI and plays that sound.
 */
using System.Collections;
using UnityToolbag;

public class comAnnounce : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		Hashtable h = (Hashtable)D[0];
		AudioID aID = (AudioID)D[1];
		Dispatcher.InvokeAsync(delegate
		{
			uiAnnounces.SetFromCom(h);
			AudioManager.PlaySFX_Announce(aID);
		});
	}
}
