/*
 * Command handler that stores its argument list D in ComEventSystem.comAvatarSwitch, replacing any
 * earlier value.
 */
using System.Collections;
using UnityToolbag;

public class comAvatarSwitch : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		ComEventSystem.comAvatarSwitch = D;
	}
}
