/*
 * Reads a model name and a status flag from a two-item server ArrayList and prints both for logs.
 */
using System.Collections;

public struct ComAvatarSwitchDTO : IComDTO
{
    public string modelName;
    public bool status;

    public void Update(ArrayList arrayList)
    {
        modelName = (string)arrayList[0];
        status = (bool)arrayList[1];
    }

    public override string ToString()
    {
        return $"modelName: {modelName} | status: {status}";
    }
}
