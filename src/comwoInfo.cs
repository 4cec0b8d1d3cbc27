/*
 * Stores D in ComEventSystem.comWorldInfo, and queues a call that logs the uid, wid and side
 * fields read from the first entry of D.
 */
using System.Collections;
using UnityToolbag;

public class comwoInfo : COM
{
	public override void Execute(uJalveviaClient uTC, ArrayList D)
	{
		Dispatcher.InvokeAsync(delegate
		{
			ArrayList arrayList = (ArrayList)D[0];
			int num = (int)arrayList[1];
			int num2 = (int)arrayList[2];
			_ = (int)arrayList[3];
			int num3 = (int)arrayList[4];
			Logger.Log(">>>> WO INFO: uid:" + num + ", wid:" + num2 + ", Side:" + num3);
		});
		// The store happens straight away, while the logging above runs later through the
		// dispatcher.
		ComEventSystem.comWorldInfo = D;
	}
}
