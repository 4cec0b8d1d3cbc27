/*
 * Command handler that stores its argument list D in ComEventSystem.comAnimation, replacing any
 * earlier value.
 */
using System.Collections;
using UnityToolbag;

public class comAnim : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		ComEventSystem.comAnimation = D;
	}
}
