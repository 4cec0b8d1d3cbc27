/*
 * Reads an object id, a heal amount and a health value from the first three entries of D. It then
 * queues a call that sets the heal and health on the matching network character.
 */
using System.Collections;
using UnityToolbag;

public class comHeal : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		int wid = (int)D[0];
		int Heal = (int)D[1];
		int pHP = (int)D[2];
		Dispatcher.InvokeAsync(delegate
		{
			INetworkCharacterObject networkCharacterObject = Singleton<NetworkObjectsManager>.Instance.GetNetworkObject(wid) as INetworkCharacterObject;
			// An id with no object, or with an object that is not a character, is skipped
			// silently.
			if (networkCharacterObject != null)
			{
				networkCharacterObject.health = pHP;
				networkCharacterObject.heal = Heal;
			}
		});
	}
}
