/*
 * Sends a lobby request as a two-entry list of an add flag and a game type.
 */
using UnityEngine;
using System.Collections;

public class LobbyCommand : INetworkCommand
{
    bool _Add = true;
    string _GameType = "";

    /// <summary>
    /// Leaves the flag at true, so this constructor always asks to add for the given game type.
    /// </summary>
    public LobbyCommand(string GameType)
    {
        _GameType = GameType;
    }
    /// <summary>
    /// Leaves the game type empty and only sets the flag.
    /// </summary>
    public LobbyCommand(bool b)
    {
        _Add = b;
    }

    #region INetworkCommand
    public NetworkCommandType commandType => NetworkCommandType.Lobby;

    public ArrayList ToArrayList()
    {
        ArrayList arrayList = new ArrayList();
        arrayList.Add(_Add);
        arrayList.Add(_GameType);
        return arrayList;
    }
    #endregion
}
