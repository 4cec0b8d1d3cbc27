/*
 * Holds a server type and a time value for printing; Update reads nothing from its input.
 */
using System.Collections;

public class ComPingDTO : IComDTO
{
    public ServerType serverType;
    public long fileTime;

    public void Update(ArrayList arrayList)
    {
    }

    public override string ToString()
    {
        return "serverType: " + serverType.ToString() + " , ticks: " + fileTime;
    }
}
