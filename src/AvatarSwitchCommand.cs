/*
 * Carries the character ID for switching avatars in one reused slot that UpdateData overwrites.
 */
using UnityEngine;
using System.Collections;

public class AvatarSwitchCommand : INetworkCommand
{
    #region INetworkCommand

    ArrayList arrayList;

    public NetworkCommandType commandType => NetworkCommandType.AvatarSwitch;

    public AvatarSwitchCommand()
    {
        arrayList = new ArrayList(1);
        arrayList.Add("");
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
