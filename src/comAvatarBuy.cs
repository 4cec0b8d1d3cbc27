/*
 * Logs that the command arrived, logs the list itself, then stores D in
 * ComEventSystem.comAvatarBuy.
 */
using System.Collections;
using UnityEngine;
using UnityToolbag;

public class comAvatarBuy : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		Debug.Log("comAvatarBuy");
		Debug.Log(D);
		ComEventSystem.comAvatarBuy = D;
	}
}
