// Stand-in for the game's server: the console program. Usage: Server [--port N] [--http N] [--world N]
// [--match seconds of a match's fight] (defaults 7700, 7780, 7701, 300); runs until standard input closes or Ctrl+C.
using System;
using System.Threading;

public static class Program
{
    public static void Main(string[] args)
    {
        int port = 7700, http = 7780, world = 7701;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--port") port = int.Parse(args[i + 1]);
            else if (args[i] == "--http") http = int.Parse(args[i + 1]);
            else if (args[i] == "--world") world = int.Parse(args[i + 1]);
            else if (args[i] == "--match") GameServer.MatchLengthMs = int.Parse(args[i + 1]) * 1000;
        }
        var server = new GameServer();
        server.Start(port, http, world);
        var done = new ManualResetEventSlim();
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
        new Thread(() => { while (Console.ReadLine() != null) { } done.Set(); }) { IsBackground = true }.Start();
        done.Wait();
        server.Stop();
    }
}
