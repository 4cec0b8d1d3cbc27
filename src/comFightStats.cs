/*
 * Queues an update of WorldCanvas's FightStats from D, passing false as the second argument to
 * SetFromArray.
 */
using System.Collections;
using UnityToolbag;

public class comFightStats : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		Dispatcher.InvokeAsync(delegate
		{
			Singleton<WorldCanvas>.Instance.FightStats.SetFromArray(D, false);
		});
	}
}
