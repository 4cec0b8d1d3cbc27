// Stand-in for the game's server: listens for game clients on 127.0.0.1, answers each key by its
// handler over the in-memory state, and serves the web side (texts, asset bundles) over HTTP.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public partial class GameServer
{
    public ServerState State = new ServerState();
    public int MasterPort { get; private set; }
    public int HttpPort => _http.Port;

    /// <summary>Key sent by the client -> its handler. Handlers run one at a time, under a lock on State.</summary>
    readonly Dictionary<string, Action<Session, ArrayList>> _keys;
    readonly List<Session> _sessions = new List<Session>();
    readonly HttpSide _http;
    TcpListener _listener;

    public GameServer()
    {
        _http = new HttpSide(this);
        _keys = new Dictionary<string, Action<Session, ArrayList>>
        {
            { "Init", Init },
            { "Ping", Ping }
        };
        AddAccountKeys();
        AddLobbyKeys();
        AddShopKeys();
        AddProfileKeys();
        AddWorldKeys();
    }

    // Each part of the server (Accounts.cs, Lobby.cs, ...) adds the keys it answers.
    partial void AddAccountKeys();
    partial void AddLobbyKeys();
    partial void AddShopKeys();
    partial void AddProfileKeys();
    partial void AddWorldKeys();
    /// <summary>The world side listens on its own port (World*.cs); 0 takes a free one.</summary>
    partial void StartWorld(int port);
    partial void StopWorld();
    public int WorldPort { get; private set; }

    /// <summary>Starts listening; a port of 0 takes a free one (see MasterPort and HttpPort).</summary>
    public void Start(int masterPort = 7700, int httpPort = 7780, int worldPort = 7701)
    {
        StartWorld(worldPort);
        _listener = new TcpListener(IPAddress.Loopback, masterPort);
        _listener.Start();
        MasterPort = ((IPEndPoint)_listener.LocalEndpoint).Port;
        _http.Start(httpPort);
        var listener = _listener;
        new Thread(() => Accept(listener)) { IsBackground = true, Name = "GameServer accept" }.Start();
        Log("master on 127.0.0.1:" + MasterPort + ", http on 127.0.0.1:" + HttpPort);
    }

    public void Stop()
    {
        StopWorld();
        _listener?.Stop();
        _http.Stop();
        lock (_sessions)
        {
            foreach (var s in _sessions) s.Close();
            _sessions.Clear();
        }
        Log("stopped");
    }

    void Accept(TcpListener listener)
    {
        try
        {
            while (true)
            {
                var session = new Session(this, listener.AcceptTcpClient());
                lock (_sessions) _sessions.Add(session);
                Log(session + " connected");
                new Thread(session.Run) { IsBackground = true, Name = "Session " + session }.Start();
            }
        }
        catch (Exception ex) when (ex is SocketException || ex is InvalidOperationException) { }
    }

    internal void Dispatch(Session session, string key, ArrayList payload)
    {
        Log(session + " " + key);
        if (!_keys.TryGetValue(key, out var handler))
        {
            Log("no handler for key " + key);
            return;
        }
        try
        {
            lock (State) handler(session, payload);
        }
        catch (Exception ex)
        {
            Log(key + " failed: " + ex);
        }
    }

    internal void Closed(Session session)
    {
        lock (_sessions) _sessions.Remove(session);
        Log(session + " disconnected");
    }

    public static void Log(string text)
    {
        Console.WriteLine("[server] " + text);
    }

    /// <summary>Init -> [countries, languages].</summary>
    void Init(Session s, ArrayList payload)
    {
        var countries = new ArrayList();
        foreach (var c in State.Countries) countries.Add(c.ToHashtable());
        var languages = new ArrayList();
        foreach (var l in State.Languages) languages.Add(l.ToHashtable());
        s.Send("Init", countries, languages);
    }

    /// <summary>Ping [client time] -> Ping with the same values.</summary>
    void Ping(Session s, ArrayList payload)
    {
        s.Send("Ping", payload.ToArray());
    }
}
