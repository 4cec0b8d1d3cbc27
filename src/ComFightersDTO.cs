/*
 * Stores each element of the received list as its own ArrayList, without reading what is inside.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;

[Serializable]
public class ComFightersDTO : IComDTO
{
    private StringBuilder s = new StringBuilder();

    public ArrayList[] avatarsInfos;

    public void Update(ArrayList arrayList)
    {

        // An entry that is not an ArrayList becomes null through the as cast instead of throwing.
        avatarsInfos = new ArrayList[arrayList.Count];

        for (int i = 0; i < arrayList.Count; i++)
        {
            avatarsInfos[i] = arrayList[i] as ArrayList;
        }
    }

    public override string ToString()
    {
        s.Clear();

        // Needs a prior Update, because avatarsInfos stays null until then.
        foreach (ArrayList item in avatarsInfos)
        {
            s.AppendLine(item.ToString());
        }

        return s.ToString();
    }
}
