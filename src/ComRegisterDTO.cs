/*
 * Reads a registration flag and a token from a server ArrayList; a null list leaves both
 * unchanged.
 */
using System.Collections;
using UnityEngine;

public class ComRegisterDTO : IComDTO
{
    public bool registered;
    public string token;

    public void Update(ArrayList arrayList)
    {
        if (arrayList == null)
        {
            return;
        }
        registered = (bool)arrayList[0];
        token = (string)arrayList[1];
    }
}
