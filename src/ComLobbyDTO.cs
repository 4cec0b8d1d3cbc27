/*
 * Accepts the lobby message but reads nothing from it, because Update is empty.
 */
using System.Collections;

public class ComLobbyDTO : IComDTO
{
    public void Update(ArrayList arrayList)
    {
    }
}
