/*
 * Reads a single world id from the first slot of the received list.
 */
using System.Collections;

public class ComRemoveWorldObjectDTO : IComDTO
{
    public int wid;

    public void Update(ArrayList arrayList)
    {
        wid = (int)arrayList[0];
    }
}
