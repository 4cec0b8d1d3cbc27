// The start: does the engine's part for the game's scripts. It registers the scene builders
// (Scenes.cs), loads the first scene, runs the frame loop and reads typed commands from standard
// input so a person can play. `help` lists the commands. Usage: Host [--port N] [--http N] points
// the game at a server stand-in on other ports of this machine.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Threading;

public static class Program
{
    const float FrameTime = 1f / 60f;

    public static int Main(string[] args)
    {
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.First);
        var settings = ServerConfig.get();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--port") settings.Port = int.Parse(args[i + 1]);
            if (args[i] == "--http")
            {
                string web = "http://127.0.0.1:" + args[i + 1];
                settings.UrlLanguage = web + "/lng";
                settings.UrlAssetBundles = web + "/AssetBundles/";
                settings.UrlConnectionCheck = web + "/connectioncheck";
            }
        }

        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        var commands = new Commands();
        float waitLeft = 0;
        while (!commands.quit)
        {
            if (waitLeft <= 0)
            {
                if (lines.TryTake(out string line)) commands.Run(line, ref waitLeft);
                else if (lines.IsCompleted) break;
            }
            UnityEngine.EngineLoop.Step(FrameTime);
            waitLeft -= FrameTime;
            Thread.Sleep((int)(FrameTime * 1000));
        }
        return 0;
    }
}
