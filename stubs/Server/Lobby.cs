// Stand-in for the game's server: the lobby (the avatar catalogue with its prices, buying and
// selecting looks, and the match queue that sends players into a world).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

/// <summary>One look "model_skin_variation": its prices (0 = not sold for that currency) and, when
/// Locked, what it takes to unlock.</summary>
public class Look
{
    public string Id, Requirements;
    public int Cash, Tokens;
    public Look(string id, int cash, int tokens, string requirements = null) { Id = id; Cash = cash; Tokens = tokens; Requirements = requirements; }
}

/// <summary>A character model, its stats and its skins (each a list of variations).</summary>
public class Fighter
{
    public string Name;
    public int HP, AP, DEF, CRT;
    public float ASPD, MSPD;
    public List<Look[]> Skins;

    /// <summary>The row AvatarData reads: [name, HP, AP, DEF, CRT, ASPD, MSPD, [[id, ...], ...]].</summary>
    public ArrayList ToRow() => new ArrayList { Name, HP, AP, DEF, CRT, ASPD, MSPD,
        new ArrayList(Skins.Select(s => new ArrayList(s.Select(l => l.Id).ToList())).ToList()) };
}

public partial class ServerState
{
    public List<Fighter> Fighters = new List<Fighter>
    {
        new Fighter { Name = "gangsta", HP = 1200, AP = 90, DEF = 40, CRT = 10, ASPD = 1.2f, MSPD = 5.5f, Skins = new List<Look[]>
        {
            new[] { new Look(StarterAvatar, 0, 0), new Look("gangsta_black_2", 300, 0) },
            new[] { new Look("gangsta_red_1", 800, 0), new Look("gangsta_red_2", 0, 40) },
            new[] { new Look("gangsta_gold_1", 0, 500, "Reach level 10") }
        } },
        new Fighter { Name = "wrestler", HP = 1600, AP = 70, DEF = 60, CRT = 5, ASPD = 0.9f, MSPD = 4.5f, Skins = new List<Look[]>
        {
            new[] { new Look("wrestler_blue_1", 500, 30), new Look("wrestler_blue_2", 600, 0) },
            new[] { new Look("wrestler_red_1", 1500, 0) },
            new[] { new Look("wrestler_purple_1", 0, 80) }
        } }
    };

    public Look FindLook(string id) => Fighters.SelectMany(f => f.Skins).SelectMany(s => s).FirstOrDefault(l => l.Id == id);

    /// <summary>Players waiting for a match, by game type.</summary>
    public Dictionary<string, MatchQueue> Queues = new Dictionary<string, MatchQueue>();
}

public class MatchQueue
{
    public List<Session> Players = new List<Session>();
    public DateTime Start;
    public Timer Timer;
}

public partial class GameServer
{
    /// <summary>How long the lobby gathers players before a match starts.</summary>
    public int LobbyWaitMs = 5000;
    public string LobbyMap = "Arena";

    partial void AddLobbyKeys()
    {
        _keys["Fighters"] = (s, p) => s.Send("Fighters", State.Fighters.Select(f => (object)f.ToRow()).ToArray());
        _keys["AvatarShow"] = AvatarShow;
        _keys["AvatarBuy"] = AvatarBuy;
        _keys["AvatarSwitch"] = AvatarSwitch;
        _keys["Lobby"] = Lobby;
        State.Texts["LobbyWaitForMatch"] = "The match starts in";
        State.Texts["MapName_" + LobbyMap] = LobbyMap;
        foreach (var f in State.Fighters)
        {
            State.Texts["AvatarName_" + f.Name] = char.ToUpper(f.Name[0]) + f.Name.Substring(1);
            foreach (var skin in f.Skins)
                State.Texts["AvatarName_" + skin[0].Id.Substring(0, skin[0].Id.LastIndexOf('_'))] = skin[0].Id.Split('_')[1];
        }
    }

    /// <summary>AvatarShow [model] -> one row per look: [id, cash, tokens, status (0 Locked, 1 ToBuy,
    /// 2 Owned), requirements].</summary>
    void AvatarShow(Session s, ArrayList p)
    {
        var fighter = State.Fighters.First(f => f.Name == (string)p[0]);
        s.Send("AvatarShow", fighter.Skins.SelectMany(l => l).Select(l => (object)new ArrayList
        {
            l.Id, l.Cash, l.Tokens, s.Account.Owned.Contains(l.Id) ? 2 : l.Requirements != null ? 0 : 1, l.Requirements ?? ""
        }).ToArray());
    }

    /// <summary>AvatarBuy [id, "C" or "T"] -> [id, true] and Currency when the look is for sale in
    /// that currency and the account has enough; else [id, false].</summary>
    void AvatarBuy(Session s, ArrayList p)
    {
        string id = (string)p[0];
        bool cash = (string)p[1] == "C";
        var look = State.FindLook(id);
        var a = s.Account;
        int price = look == null ? 0 : cash ? look.Cash : look.Tokens;
        if (price == 0 || look.Requirements != null || a.Owned.Contains(id) || price > (cash ? a.Cash : a.Tokens))
        {
            s.Send("AvatarBuy", id, false);
            return;
        }
        if (cash) a.Cash -= price; else a.Tokens -= price;
        a.Owned.Add(id);
        // The client takes a bought look as its selected one (CharacterChooseWindow.OnAvatarBuy).
        a.Selected = id;
        s.Send("AvatarBuy", id, true);
        SendCurrency(s);
    }

    /// <summary>AvatarSwitch [id] -> [id, true] for an owned look, kept as the account's selected one; else [id, false].</summary>
    void AvatarSwitch(Session s, ArrayList p)
    {
        string id = (string)p[0];
        bool owned = s.Account.Owned.Contains(id);
        if (owned) s.Account.Selected = id;
        s.Send("AvatarSwitch", id, owned);
    }

    /// <summary>
    /// Lobby [add, game type] queues the player: Wait [key, ms left]. The first in a queue starts its
    /// countdown; when it ends, everyone queued for that type goes into a new match: WorldEnter
    /// [match id, map, type, world host, world port].
    /// </summary>
    void Lobby(Session s, ArrayList p)
    {
        string type = (string)p[1];
        if (!State.Queues.TryGetValue(type, out var queue))
            State.Queues[type] = queue = new MatchQueue { Start = DateTime.Now.AddMilliseconds(LobbyWaitMs), Timer = new Timer(_ => StartMatch(type), null, LobbyWaitMs, Timeout.Infinite) };
        if (!queue.Players.Contains(s)) queue.Players.Add(s);
        s.Send("Wait", "LobbyWaitForMatch", Math.Max(0, (int)(queue.Start - DateTime.Now).TotalMilliseconds));
    }

    void StartMatch(string type)
    {
        lock (State)
        {
            var queue = State.Queues[type];
            State.Queues.Remove(type);
            queue.Timer.Dispose();
            var match = new Match { Id = State.Matches.Count + 1, Map = LobbyMap, Type = type };
            match.Players.AddRange(queue.Players.Select(q => q.Account));
            State.Matches[match.Id] = match;
            Log("match " + match.Id + " " + type + ": " + string.Join(", ", match.Players.Select(a => a.Nick)));
            foreach (var q in queue.Players)
            {
                try { q.Send("WorldEnter", match.Id.ToString(), match.Map, type, "127.0.0.1", WorldPort); }
                catch (Exception ex) when (ex is System.IO.IOException || ex is ObjectDisposedException) { Log(q + " left before its match"); }
            }
        }
    }
}
