using System;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One game per test: the server stand-in in-process on free loopback ports, the engine reset,
/// the game's static state fresh, and the host's scenes registered with the first one loaded.
/// </summary>
public partial class Game : IDisposable
{
    public readonly GameServer server = new GameServer();

    public Game(bool withServer = true, bool keepPrefs = false)
    {
        EngineLoop.Reset();
        Rewired.ReInput.StandIn.Reset();
        typeof(AwsomeRewiredManager).GetField("_controllerTypeUsed", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Rewired.ControllerType.Keyboard);
        if (!keepPrefs) File.Delete("PlayerPrefs.json");
        foreach (var f in typeof(ComEventSystem).GetFields(BindingFlags.Static | BindingFlags.Public))
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
        foreach (var f in typeof(GameData).GetFields(BindingFlags.Static | BindingFlags.Public))
            f.SetValue(null, Activator.CreateInstance(f.FieldType));
        foreach (var t in typeof(GameData).Assembly.GetTypes())
            if (t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(WIN<>))
                t.BaseType.GetField("mServer", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        GameManager.Inited = false;

        Scenes.Register();
        if (withServer) server.Start(0, 0, 0);
        UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.First);
        var settings = ServerConfig.get();
        settings.Port = withServer ? server.MasterPort : FreePort();
        string web = "http://127.0.0.1:" + (withServer ? server.HttpPort : settings.Port);
        settings.UrlLanguage = web + "/lng";
        settings.UrlAssetBundles = web + "/AssetBundles/";
    }

    static int FreePort()
    {
        var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        l.Start();
        int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>Runs frames until the condition holds; fails after the timeout.</summary>
    public void Until(Func<bool> condition, float seconds = 10)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (!Holds(condition))
        {
            Assert.True(DateTime.Now < end, "timed out");
            Frames(1);
            Thread.Sleep(1);
        }
    }

    /// <summary>An object not on the screen yet counts as not holding.</summary>
    static bool Holds(Func<bool> condition)
    {
        try { return condition(); }
        catch (ArgumentException) { return false; }
    }

    public void Frames(int n)
    {
        for (int i = 0; i < n; i++) EngineLoop.Step(1f / 60f);
    }

    /// <summary>Lets the game run for that long in game time, at least as long in real time.</summary>
    public void Wait(float seconds)
    {
        for (int i = 0; i < seconds * 60; i++) { Frames(1); Thread.Sleep(15); }
    }

    /// <summary>The lobby's UI is on (logged in, not in a match).</summary>
    public bool InLobby => AreaUI.LobbyUIViews.Instance != null && AreaUI.LobbyUIViews.Instance.gameObject.activeInHierarchy;

    public GameObject Find(string path) => Commands.Find(path);
    public T Find<T>(string path) => Find(path).GetComponent<T>();
    public void Click(string path) => Commands.Click(Find(path));
    public void Type(string path, string text) => Find<TMPro.TMP_InputField>(path).text = text;
    public string Text(string path) => Find<TMPro.TMP_Text>(path).text;

    public void Dispose()
    {
        EngineLoop.Reset();
        server.Stop();
    }
}
