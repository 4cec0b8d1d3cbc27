/*
 * Fills login data from a server ArrayList by reading slots 1 to 4; slot 0 is not read.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ComLoginDTO : IComDTO
{
    public int uid;
    public string token;
    public string nick;
    public string selectdModel;

    public void Update(ArrayList arrayList)
    {
        // A null list keeps the previous field values instead of throwing.
        if (arrayList == null)
        {
            return;
        }
        uid = (int)arrayList[1];
        token = (string)arrayList[2];
        nick = (string)arrayList[3];
        selectdModel = (string)arrayList[4];
    }

    public override string ToString()
    {
        return $"uid: {uid.ToString()} | token: {token} | nick: {nick} | selectdModel: {selectdModel}";
    }
}
