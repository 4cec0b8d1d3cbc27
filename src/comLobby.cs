/*
 * Command handler whose Execute ignores its arguments and does nothing at all.
 */
using System.Collections;

public class comLobby : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
	}
}
