/*
 * Command handler that stores its argument list D in ComEventSystem.comRespawn, overwriting the
 * previous one.
 */
using System.Collections;

public class comRespawn : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		ComEventSystem.comRespawn = D;
	}
}
