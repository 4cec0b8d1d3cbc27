/*
 * Reads an avatar id and a purchase status flag from a two-item server ArrayList; ToString labels
 * the id as modelName.
 */
using System.Collections;

public struct ComAvatarBuyDTO : IComDTO
{
    public string id;
    public bool status;

    public void Update(ArrayList arrayList)
    {
        id = (string)arrayList[0];
        status = (bool)arrayList[1];
    }

    public override string ToString()
    {
        return $"modelName: {id} | status: {status}";
    }
}
