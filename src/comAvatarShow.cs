/*
 * Command handler that stores the received argument list D in ComEventSystem.comAvatarShow.
 */
using System.Collections;
using UnityToolbag;

public class comAvatarShow : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		_ = D.Count;
		ComEventSystem.comAvatarShow = D;
	}
}
