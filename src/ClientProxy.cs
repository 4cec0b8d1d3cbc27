/*
 * Wraps one uJalveviaClient per server type, remembering the address it connected to and
 * translating the client's events into Action callbacks that carry that server type. Commands are
 * sent by name with their ArrayList payload, and a failed send is reported both as a dead server
 * and as an error. Callers subscribe to the public Action fields before connecting to hear about
 * connection changes.
 */
using System;
using UnityEngine;

public class ClientProxy
{
	uJalveviaClient _client;
	public bool connected => _client.isConnected;
	public ServerType serverType { get; private set; }

	public uJalveviaClient uTC => _client;

    public string server;
    public int port;

    public void Connect(string server, int port)
    {
        this.server = server;
        this.port = port;
        _client.Connect(server, port);
    }

    public void Disconnect()
    {
        _client.Disconnect();
    }

    /// <summary>
    /// Reuses the server and port stored by the last Connect; before any Connect they are still
    /// null and 0.
    /// </summary>
    public void Reconnect()
    {
        Logger.Log(new object[] { "reconnecting" });
        _client.Connect(server, port);
    }

    /// <summary>
    /// Each proxy owns one uJalveviaClient tagged with its server type so callbacks can report which
    /// server raised them.
    /// </summary>
    public ClientProxy(ServerType serverType)
	{
		this.serverType = serverType;

		_client = new uJalveviaClient(2);
		_client.type = serverType;

		_client.Connected += ClientConnected;
		_client.ConnectionError += ClientConnectionError;
		_client.Disconnected += ClientDisconnected;
		_client.Error += ClientError;
	}

	/// <summary>
	/// Unhooks the client events and clears every callback so nothing is raised once the proxy is
	/// collected.
	/// </summary>
	~ClientProxy()
	{
		if (_client != null)
		{
            Disconnect();
            _client.Connected -= ClientConnected;
			_client.ConnectionError -= ClientConnectionError;
			_client.Disconnected -= ClientDisconnected;
			_client.Error -= ClientError;
		}
		OnConnected = null;
		OnConnectionError = null;
		OnDisconnected = null;
		OnError = null;
		OnSeverDied = null;
	}

	private void ClientConnected(object sender, EventArgs e)
	{
		Logger.Log(new object[] { "Client Connected" + _client.isConnected });
		OnConnected?.Invoke(serverType);
	}

	private void ClientConnectionError(object sender, EventArgs e)
	{
		Logger.Log(new object[] { "Client ConnectionError" });
		OnConnectionError?.Invoke(serverType);
	}

	private void ClientDisconnected(object sender, EventArgs e)
	{
		OnDisconnected?.Invoke(serverType);
	}

	private void ClientError(object sender, EventArgs e)
	{
		Logger.Log(new object[] { "Client Error" });
		OnError?.Invoke(serverType);
	}

	/// <summary>
	/// The command enum's name is the message name on the wire, and the payload is whatever list
	/// the command returns at that moment.
	/// </summary>
	public void SendCommand(INetworkCommand networkCommand)
	{
		try
		{
			_client.Send(networkCommand.commandType.ToString(), networkCommand.ToArrayList());
		}
		catch (Exception ex)
		{
			// Any exception on send first raises OnSeverDied, then goes through ClientError, so it
			// also logs and raises OnError.
			OnSeverDied?.Invoke(serverType);
			ClientError(this, null);
		}
	}

	public Action<ServerType> OnConnected;
	public Action<ServerType> OnConnectionError;
	public Action<ServerType> OnDisconnected;
	public Action<ServerType> OnError;
	public Action<ServerType> OnSeverDied;
}
