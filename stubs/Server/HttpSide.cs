// Stand-in for the game's web server: a small HTTP/1.1 server (GET only) on 127.0.0.1 serving the
// translations, the asset bundles' list and bundles, and the connection check.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

public class HttpSide
{
    static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    readonly GameServer _server;
    TcpListener _listener;
    public int Port { get; private set; }

    public HttpSide(GameServer server)
    {
        _server = server;
    }

    public void Start(int port)
    {
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
        Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
        var listener = _listener;
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    var tcp = listener.AcceptTcpClient();
                    Task.Run(() => Serve(tcp));
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is InvalidOperationException) { }
        }) { IsBackground = true, Name = "HttpSide accept" }.Start();
    }

    public void Stop()
    {
        _listener?.Stop();
    }

    void Serve(TcpClient tcp)
    {
        using (tcp)
        {
            try
            {
                var stream = tcp.GetStream();
                var reader = new StreamReader(stream, Encoding.ASCII);
                string[] request = (reader.ReadLine() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                string path = request.Length > 1 ? request[1].Split('?')[0] : "";
                GameServer.Log("http GET " + path);
                byte[] body = Answer(path, out string type);
                string head = (body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") + "\r\nContent-Type: " + type
                    + "\r\nContent-Length: " + (body?.Length ?? 0) + "\r\nConnection: close\r\n\r\n";
                stream.Write(Encoding.ASCII.GetBytes(head));
                if (body != null) stream.Write(body);
            }
            catch (IOException) { }
        }
    }

    /// <summary>The content at path, or null when there is none.</summary>
    byte[] Answer(string path, out string type)
    {
        type = "application/json";
        var state = _server.State;
        lock (state)
        {
            if (path == "/lng") return JsonSerializer.SerializeToUtf8Bytes(state.Texts, Json);
            if (path == "/AssetBundles/") return JsonSerializer.SerializeToUtf8Bytes(state.Bundles.Keys.ToArray(), Json);
            type = "text/plain";
            if (path == "/connectioncheck") return Encoding.ASCII.GetBytes("OK");
            type = "application/octet-stream";
            if (path.StartsWith("/AssetBundles/") && state.Bundles.TryGetValue(path.Substring(14), out var bundle)) return bundle;
        }
        return null;
    }
}
