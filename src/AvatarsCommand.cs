/*
 * Requests the fighters list; the payload stays empty because nothing here adds to it.
 */
using UnityEngine;
using System.Collections;

public class AvatarsCommand : INetworkCommand
{
    ArrayList arrayList = new ArrayList();

    #region INetworkCommand

    public NetworkCommandType commandType => NetworkCommandType.Fighters;

    public ArrayList ToArrayList()
    {
        return arrayList;
    }

    #endregion
}
