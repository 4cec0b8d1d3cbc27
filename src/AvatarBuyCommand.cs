/*
 * Holds a two-slot payload of character ID and currency code for buying an avatar, filled in place
 * by UpdateData and returned by reference from ToArrayList.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Assertions;

public class AvatarBuyCommand : INetworkCommand
{
    #region INetworkCommand

    ArrayList arrayList;

    public NetworkCommandType commandType => NetworkCommandType.AvatarBuy;

    public AvatarBuyCommand()
    {
        // Both slots are added up front so UpdateData can assign by index without going out of
        // range.
        arrayList = new ArrayList(1);
        arrayList.Add("");
        arrayList.Add("");
    }

    public void UpdateData(string characterID, Currency priceType)
    {
        arrayList[0] = characterID;
        // Cash is encoded as "C"; every other currency is sent as "T".
        arrayList[1] = (priceType == Currency.Cash ? "C" : "T");
        Logger.Log(new object[] { arrayList[0], arrayList[1] });
    }

    public ArrayList ToArrayList()
    {
        return arrayList;
    }

    #endregion
}
