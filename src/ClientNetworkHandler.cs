/*
 * Handlers for incoming world messages: world entry stores its data for later pickup, while world
 * exit and clock updates queue their work through Dispatcher.
 */
using NCLVOIP;
using UnityEngine;
using UnityToolbag;

public class comWorldEnter : COM
{
    public override void Execute(uJalveviaClient uTC, System.Collections.ArrayList D)
    {
        Debug.Log("comWorldEnter");
        // Only stores the payload in a static field; ComEventSystem reads it later.
        ComEventSystem.comWorldEnterArrayList = D;
    }
}
public class comWorldExit : COM
{
    public override void Execute(uJalveviaClient uTC, System.Collections.ArrayList D)
    {
        string powod = (string)D[0];
        // Queued through Dispatcher so the disconnect runs outside this network callback.
        Dispatcher.InvokeAsync(() =>
        {
            Singleton<NetworkClientManager>.Instance.servers[ServerType.World].Disconnect();
        });
    }
}



public class comZegar : COM
{
    public override void Execute(uJalveviaClient uTC, System.Collections.ArrayList D)
    {

        Dispatcher.InvokeAsync(() =>
        {
            Zegar.SetFromCom(D);

        });
    }
}
