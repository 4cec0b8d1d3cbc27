using System.Collections;

/// <summary>
/// A message to a server: the command type's name is the key, ToArrayList the payload.
/// </summary>
public interface INetworkCommand
{
    NetworkCommandType commandType { get; }
    ArrayList ToArrayList();
}
