/*
 * Holds a single timestamp slot for ping messages, set by SetTime.
 */
using UnityEngine;
using System.Collections;

public class PingCommand : INetworkCommand
{
    #region INetworkCommand

    ArrayList arrayList;

    public NetworkCommandType commandType => NetworkCommandType.Ping;

    public PingCommand()
    {
        arrayList = new ArrayList();
        // -1 marks that no time has been set yet.
        arrayList.Add(-1f);
    }

    public void SetTime(float time)
    {
        arrayList[0] = time;
    }

    public ArrayList ToArrayList()
    {
        return arrayList;
    }

    #endregion
}
