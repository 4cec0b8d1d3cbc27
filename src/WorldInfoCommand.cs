/*
 * Sends a world info request for the world id in wid.
 */
using UnityEngine;
using System.Collections;

public class WorldInfoCommand : INetworkCommand
{
    public int wid = -1;

    private ArrayList _arrayList;

    #region INetworkCommand
    public WorldInfoCommand()
    {
        _arrayList = new ArrayList(1);
        _arrayList.Add(-1);
    }

    public NetworkCommandType commandType => NetworkCommandType.woInfo;

    public ArrayList ToArrayList()
    {
        // Copies wid in on every call, so changes to wid after construction are picked up; the
        // default -1 is sent if wid is never set.
        _arrayList[0] = wid;
        return _arrayList;
    }
    #endregion
}
