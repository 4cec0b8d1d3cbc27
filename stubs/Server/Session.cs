// Stand-in for the game's server: one client connection, its reading loop and its Send.
using System;
using System.Collections;
using System.Net.Sockets;

public partial class Session
{
    readonly GameServer _server;
    readonly TcpClient _tcp;
    readonly NetworkStream _stream;
    readonly object _sendLock = new object();
    public readonly string Name;
    /// <summary>The account logged in on this connection, if any.</summary>
    public Account Account;

    public Session(GameServer server, TcpClient tcp)
    {
        _server = server;
        _tcp = tcp;
        _stream = tcp.GetStream();
        Name = tcp.Client.RemoteEndPoint.ToString();
    }

    /// <summary>Sends the packet of the client handler com+comName (its id from GE's table).</summary>
    public void Send(string comName, params object[] values)
    {
        byte[] frame = GE.Encode(GE.com2pid(comName), values);
        lock (_sendLock) _stream.Write(frame, 0, frame.Length);
    }

    /// <summary>Reads frames until the client leaves, handing each to the server.</summary>
    public void Run()
    {
        try
        {
            object[] frame;
            while ((frame = GE.Read(_stream)) != null)
                _server.Dispatch(this, (string)frame[0], (ArrayList)frame[1]);
        }
        catch (Exception ex) when (ex is System.IO.IOException || ex is ObjectDisposedException) { }
        _server.Closed(this);
    }

    public void Close()
    {
        _tcp.Close();
    }

    public override string ToString()
    {
        return Name;
    }
}
