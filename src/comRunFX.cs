/*
 * Reads an object id and an effect id from D, then queues a call that asks the matching network
 * character to run that effect.
 */
using System.Collections;
using UnityToolbag;

public class comRunFX : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		int wid = (int)D[0];
		// D[1] must hold a boxed short; unboxing it directly as an int would throw.
		int fxid = (short)D[1];
		Dispatcher.InvokeAsync(delegate
		{
			INetworkCharacterObject networkCharacterObject = Singleton<NetworkObjectsManager>.Instance.GetNetworkObject(wid) as INetworkCharacterObject;
			if (networkCharacterObject != null)
			{
				networkCharacterObject.OnRunFX(fxid);
			}
		});
	}
}
