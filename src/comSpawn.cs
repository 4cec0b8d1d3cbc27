/*
 * Command handler that stores its argument list D in ComEventSystem.comSpawn, replacing any
 * earlier value.
 */
using System.Collections;
using UnityToolbag;

public class comSpawn : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		ComEventSystem.comSpawn = D;
	}
}
