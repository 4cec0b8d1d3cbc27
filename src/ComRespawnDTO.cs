/*
 * Reads a world id and an animation id from a server ArrayList; a null list leaves both unchanged.
 */
using System.Collections;
using UnityEngine;

public class ComRespawnDTO : IComDTO
{
    public int wid;
    public short animationID;

    public void Update(ArrayList arrayList)
    {
        if (arrayList == null)
        {
            return;
        }
        wid = (int)arrayList[0];
        animationID = (short)arrayList[1];
    }
}
