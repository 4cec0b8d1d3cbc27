/*
 * Keeps a one-slot payload with the character ID to show, set through either constructor or
 * UpdateData.
 */
using UnityEngine;
using System.Collections;

public class AvatarShowCommand : INetworkCommand
{
    #region INetworkCommand

    ArrayList arrayList;

    public NetworkCommandType commandType => NetworkCommandType.AvatarShow;

    public AvatarShowCommand()
    {
        arrayList = new ArrayList(1);
        arrayList.Add("");
    }

    /// <summary>
    /// Seeds the slot before calling UpdateData, which assigns by index and needs it to exist.
    /// </summary>
    public AvatarShowCommand(string characterID)
    {
        arrayList = new ArrayList(1);
        arrayList.Add("");

        UpdateData(characterID);
    }

    public void UpdateData(string characterID)
    {
        arrayList[0] = characterID;
    }

    public ArrayList ToArrayList()
    {
        return arrayList;
    }

    #endregion
}
