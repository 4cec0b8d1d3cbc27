using System.Collections.Generic;

/// <summary>
/// Owns one ClientProxy per server type, created once with the manager; it outlives scene loads so
/// the connections do.
/// </summary>
public class NetworkClientManager : Singleton<NetworkClientManager>
{
    public Dictionary<ServerType, ClientProxy> servers { get; } = new Dictionary<ServerType, ClientProxy>
    {
        { ServerType.Master, new ClientProxy(ServerType.Master) },
        { ServerType.World, new ClientProxy(ServerType.World) }
    };

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        foreach (var proxy in servers.Values)
            proxy.Disconnect();
    }

    public void SendCommandServer(ServerType serverType, INetworkCommand command)
    {
        servers[serverType].SendCommand(command);
    }
}
