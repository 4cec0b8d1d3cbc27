/*
 * D[0] is a success flag: when it is true the whole list D is stored, otherwise D[1] is stored as
 * the error string.
 */
using System.Collections;
using UnityEngine;

public class comLogin : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		bool num = (bool)D[0];
		Debug.Log("comLogin");
		if (num)
		{
			ComEventSystem.comLoginArrayList = D;
		}
		else
		{
			ComEventSystem.comLoginError = (string)D[1];
		}
	}
}
