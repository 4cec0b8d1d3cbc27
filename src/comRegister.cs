/*
 * When the flag in D[0] is true, stores the whole list D; otherwise stores D[1] as the error
 * message.
 */
using System.Collections;

public class comRegister : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		if ((bool)D[0])
		{
			ComEventSystem.comRegisterArrayList = D;
		}
		else
		{
			ComEventSystem.comRegisterError = (string)D[1];
		}
	}
}
