/*
 * Sends an init request with a new, empty payload on each call.
 */
using UnityEngine;
using System.Collections;

public class InitCommand : INetworkCommand
{
    #region INetworkCommand

    public NetworkCommandType commandType => NetworkCommandType.Init;

    public ArrayList ToArrayList()
    {
        return new ArrayList();
    }

    #endregion
}
