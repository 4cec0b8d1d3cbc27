using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// TCP client of a game server. Send writes a frame (GE's wire format); a receive thread queues each
/// packet from the server as a GE, and the JalveviaClientWorker threads run its handler. The client
/// can connect again after a disconnect; its workers run for its whole life.
/// Events fire on network threads.
/// </summary>
public class uJalveviaClient
{
    public BlockingCollection<GE> _Queue = new BlockingCollection<GE>();
    public ServerType type;
    public bool isChildServer;

    public event EventHandler Connected;
    public event EventHandler ConnectionError;
    public event EventHandler Disconnected;
    public event EventHandler Error;

    readonly object _lock = new object();
    TcpClient _tcp;
    volatile NetworkStream _stream;

    public bool isConnected => _stream != null;

    public uJalveviaClient(int workers)
    {
        for (int i = 0; i < workers; i++)
            new Thread(new JalveviaClientWorker(this, i).Proccess) { IsBackground = true, Name = "JalveviaClientWorker" + i }.Start();
    }

    public bool isActive()
    {
        return true;
    }

    /// <summary>
    /// Connects in the background, dropping any current connection first; raises Connected or
    /// ConnectionError.
    /// </summary>
    public void Connect(string host, int port)
    {
        Disconnect();
        var tcp = new TcpClient();
        lock (_lock) _tcp = tcp;
        new Thread(() =>
        {
            NetworkStream stream;
            try
            {
                tcp.Connect(host, port);
                stream = tcp.GetStream();
            }
            catch (Exception ex)
            {
                lock (_lock)
                {
                    if (_tcp != tcp) return;
                    _tcp = null;
                }
                tcp.Close();
                Log(type + " cannot connect to " + host + ":" + port + ": " + ex.Message);
                ConnectionError?.Invoke(this, EventArgs.Empty);
                return;
            }
            lock (_lock)
            {
                if (_tcp != tcp) { tcp.Close(); return; }
                _stream = stream;
            }
            Log(type + " connected to " + host + ":" + port);
            new Thread(() => Receive(tcp, stream)) { IsBackground = true, Name = "uJalveviaClient receive" }.Start();
            Connected?.Invoke(this, EventArgs.Empty);
        }) { IsBackground = true, Name = "uJalveviaClient connect" }.Start();
    }

    /// <summary>
    /// Closes the connection; raises Disconnected if there was one.
    /// </summary>
    public void Disconnect()
    {
        TcpClient tcp;
        bool was;
        lock (_lock)
        {
            tcp = _tcp;
            was = _stream != null;
            _tcp = null;
            _stream = null;
        }
        if (tcp == null) return;
        tcp.Close();
        if (!was) return;
        Log(type + " disconnected");
        Disconnected?.Invoke(this, EventArgs.Empty);
    }

    void Receive(TcpClient tcp, NetworkStream stream)
    {
        Exception error = null;
        try
        {
            object[] frame;
            while ((frame = GE.Read(stream)) != null)
                _Queue.Add(new GE((short)frame[0], (ArrayList)frame[1]));
        }
        catch (Exception ex) { error = ex; }
        lock (_lock)
        {
            // Disconnect (or a new Connect) already dropped this connection.
            if (_tcp != tcp) return;
            _tcp = null;
            _stream = null;
        }
        tcp.Close();
        Log(type + " connection closed" + (error == null ? " by the server" : ": " + error.Message));
        if (error != null) Error?.Invoke(this, EventArgs.Empty);
        Disconnected?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Sends one frame; throws when not connected or when the write fails.
    /// </summary>
    public void Send(string key, ArrayList payload)
    {
        byte[] frame = GE.Encode(key, payload);
        lock (_lock)
        {
            if (_stream == null) throw new InvalidOperationException(type + " is not connected");
            _stream.Write(frame, 0, frame.Length);
        }
    }

    public void Send(string key, params object[] values)
    {
        Send(key, new ArrayList(values));
    }

    public void Log(string text)
    {
        Logger.Log(text);
    }
}
