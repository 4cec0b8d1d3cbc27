// Stand-in for the game's server: the match world, on its own port. A player enters the match of
// its account with its token; positions, health, cooldowns and hits follow plain rules from the
// players' input (Move every 0.1 s, Attack per button); at 0 health a player waits, then respawns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

/// <summary>A player in a match world: its world id (wid), side, place on the ground, health (of its model's HP).</summary>
public class WorldPlayer
{
    public Account Account;
    public Session Session;
    public Fighter Model;
    public int Wid, Side, Hp, Kills, Deaths, Points, Cash;
    public float X, Z;
    public short Rot;
    public DateTime LastMove = DateTime.Now;
    /// <summary>Button -> when it is ready again.</summary>
    public Dictionary<short, DateTime> Ready = new Dictionary<short, DateTime>();
    public Dictionary<string, int> Effects = new Dictionary<string, int>();
    /// <summary>Health in percent, rounded up: 0 only when down.</summary>
    public int Percent => (Hp * 100 + Model.HP - 1) / Model.HP;
}

/// <summary>
/// A skill on button i of a model: what the client's SkillInitDTO reads, and what the server applies.
/// Type is a TelegraphType (0 Aim, 1 Angle, 2 Circle, 3 Rect), Visible a SkillVisibilityType.
/// </summary>
public class Skill
{
    public int Type, Visible, Damage, CoolDownMs;
    public bool Directional, Cancel;
    public float Range, Width;
    public short Anim;
    public string Effect;

    public ArrayList ToRow() => new ArrayList { Type, Visible, Directional, Cancel, Range, Width };
}

public partial class Match
{
    public List<WorldPlayer> InWorld = new List<WorldPlayer>();
    public DateTime Started = DateTime.Now;
}

public partial class Session
{
    /// <summary>The world player on this connection, once it entered.</summary>
    public WorldPlayer Player;
}

public partial class ServerState
{
    public int NextWid = 1;
}

public partial class GameServer
{
    /// <summary>The fall (KO) follows the fatal hit after FallMs; the fallen waits RespawnMs; the fight lasts MatchLengthMs.</summary>
    public static int FallMs = 300, RespawnMs = 5000, MatchLengthMs = 5 * 60 * 1000;
    public static readonly (float x, float z)[] SpawnPoints = { (-6, -6), (6, 6), (-6, 6), (6, -6) };

    public static readonly Dictionary<string, Skill[]> Skills = new Dictionary<string, Skill[]>
    {
        { "gangsta", new[] {
            new Skill { Type = 0, Visible = 1, Directional = true, Range = 8, Width = 1, Damage = 120, CoolDownMs = 600, Anim = 1 },
            new Skill { Type = 0, Visible = 1, Directional = true, Cancel = true, Range = 10, Width = 2, Damage = 240, CoolDownMs = 3000, Anim = 2 },
            new Skill { Type = 1, Visible = 1, Directional = true, Cancel = true, Range = 6, Width = 60, Damage = 300, CoolDownMs = 5000, Anim = 3, Effect = "Bleed" },
            new Skill { Type = 2, Visible = 1, Cancel = true, Range = 4, Width = 4, Damage = 420, CoolDownMs = 8000, Anim = 4 } } },
        { "wrestler", new[] {
            new Skill { Type = 1, Visible = 0, Range = 2.5f, Width = 90, Damage = 180, CoolDownMs = 600, Anim = 1 },
            new Skill { Type = 3, Visible = 1, Directional = true, Cancel = true, Range = 6, Width = 2, Damage = 240, CoolDownMs = 3000, Anim = 2 },
            new Skill { Type = 2, Visible = 1, Cancel = true, Range = 3.5f, Width = 3.5f, Damage = 360, CoolDownMs = 6000, Anim = 3, Effect = "Stun" },
            new Skill { Type = 1, Visible = 1, Directional = true, Cancel = true, Range = 3, Width = 60, Damage = 480, CoolDownMs = 8000, Anim = 4 } } }
    };

    TcpListener _world;

    partial void StartWorld(int port)
    {
        _world = new TcpListener(IPAddress.Loopback, port);
        _world.Start();
        WorldPort = ((IPEndPoint)_world.LocalEndpoint).Port;
        var listener = _world;
        new Thread(() => AcceptWorld(listener)) { IsBackground = true, Name = "GameServer world accept" }.Start();
        Log("world on 127.0.0.1:" + WorldPort);
    }

    partial void StopWorld()
    {
        _world?.Stop();
        foreach (var m in State.Matches.Values) m.Clock?.Dispose();
    }

    /// <summary>World connections read the same frames and keys; one that ends leaves its match.</summary>
    void AcceptWorld(TcpListener listener)
    {
        try
        {
            while (true)
            {
                var session = new Session(this, listener.AcceptTcpClient());
                lock (_sessions) _sessions.Add(session);
                Log("world " + session + " connected");
                new Thread(() => { session.Run(); lock (State) Leave(session); }) { IsBackground = true, Name = "World " + session }.Start();
            }
        }
        catch (Exception ex) when (ex is SocketException || ex is InvalidOperationException) { }
    }

    partial void AddWorldKeys()
    {
        _keys["WorldEnter"] = WorldEnter;
        _keys["woInfo"] = WorldInfo;
        _keys["Move"] = Move;
        _keys["Attack"] = Attack;
        State.Texts["RespawnWait"] = "Respawn in";
        State.Texts["WorldExitWrongToken"] = "Your session has expired";
        State.Texts["WorldExitNoMatch"] = "You are not in this match";
        AddMatchTexts();
    }

    static Match MatchOf(WorldPlayer f, ServerState state) => state.Matches.Values.First(m => m.InWorld.Contains(f));

    /// <summary>
    /// WorldEnter [uid, token] -> woInfo [rows of every player in the match], Skills [model, skill
    /// rows], Zegar [phase, ms left]; the others get woInfo [the new row]; everyone the score. A
    /// wrong token or no match not over yet: WorldExit [reason key].
    /// </summary>
    void WorldEnter(Session s, ArrayList p)
    {
        var account = State.Accounts.Values.FirstOrDefault(a => a.Uid == (int)p[0] && a.Token == (string)p[1]);
        if (account == null) { s.Send("WorldExit", "WorldExitWrongToken"); return; }
        var match = State.Matches.Values.FirstOrDefault(m => m.Players.Contains(account) && m.Phase < 4);
        if (match == null) { s.Send("WorldExit", "WorldExitNoMatch"); return; }

        var f = match.InWorld.Find(x => x.Account == account);
        if (f == null)
        {
            int i = match.InWorld.Count;
            var spawn = SpawnPoints[i % SpawnPoints.Length];
            var model = State.Fighters.First(x => x.Name == account.Selected.Split('_')[0]);
            f = new WorldPlayer { Account = account, Model = model, Hp = model.HP, Wid = State.NextWid++, X = spawn.x, Z = spawn.z, Side = match.Type == "TDM" ? i % 2 + 1 : i + 1 };
            match.InWorld.Add(f);
            if (match.Phase == 0) StartClock(match);
        }
        f.Session = s;
        s.Player = f;

        s.Send("woInfo", match.InWorld.Select(x => (object)Row(match, x)).ToArray());
        var skills = new ArrayList { f.Model.Name };
        foreach (var skill in Skills[f.Model.Name]) skills.Add(skill.ToRow());
        s.Send("Skills", skills.ToArray());
        s.Send("Zegar", match.Phase, MsLeft(match));
        foreach (var o in match.InWorld)
            if (o != f) Send(o, "woInfo", Row(match, f));
        SendScore(match);
    }

    /// <summary>A woInfo row: [match id, uid, wid, 0, side, avatar id, user name, x, y, z, health percent].</summary>
    static ArrayList Row(Match m, WorldPlayer f) =>
        new ArrayList { m.Id, f.Account.Uid, f.Wid, 0, f.Side, f.Account.Selected, f.Account.Nick, f.X, 0f, f.Z, f.Percent };

    /// <summary>A Move row: [wid, x, y, z, rotation (short degrees), state (short: 1 Normal, 2 Dead)].</summary>
    static ArrayList MoveRow(WorldPlayer f) => new ArrayList { f.Wid, f.X, 0f, f.Z, f.Rot, (short)(f.Hp > 0 ? 1 : 2) };

    /// <summary>woInfo [wid] -> woInfo [that player's row], when it is in the asker's match.</summary>
    void WorldInfo(Session s, ArrayList p)
    {
        var match = MatchOf(s.Player, State);
        var f = match.InWorld.Find(x => x.Wid == (int)p[0]);
        if (f != null) s.Send("woInfo", Row(match, f));
    }

    /// <summary>Sends to everyone in the match's world; one whose connection is gone is skipped.</summary>
    static void Broadcast(Match m, string com, params object[] values)
    {
        foreach (var f in m.InWorld) Send(f, com, values);
    }

    static void Send(WorldPlayer f, string com, params object[] values)
    {
        try { f.Session?.Send(com, values); }
        catch (Exception ex) when (ex is System.IO.IOException || ex is ObjectDisposedException) { }
    }

    /// <summary>
    /// Move [x, y, z]: the ground direction as PlayerNetworkObject sends it (x is world x, y world
    /// z). A living player goes that way by its speed and the time since its last Move (at most
    /// 0.5 s); if it moved, everyone in the match gets Move [its row].
    /// </summary>
    void Move(Session s, ArrayList p)
    {
        var f = s.Player;
        var now = DateTime.Now;
        float dt = (float)Math.Min(0.5, (now - f.LastMove).TotalSeconds), dx = (float)p[0], dz = (float)p[1];
        f.LastMove = now;
        float length = (float)Math.Sqrt(dx * dx + dz * dz);
        if (f.Hp <= 0 || length < 0.01f) return;
        float step = f.Model.MSPD * dt / Math.Max(1f, length);
        f.X += dx * step;
        f.Z += dz * step;
        f.Rot = (short)Math.Round(Math.Atan2(dx, dz) * 180 / Math.PI);
        Broadcast(MatchOf(f, State), "Move", MoveRow(f));
    }

    /// <summary>
    /// Attack [button, x, y] (direction on the ground; zero: any). Refused while the button cools
    /// down, the attacker is down or the fight is not on. Else: Anim and RunFX [attacker, anim] to everyone, CoolDown
    /// [button, ms] to the attacker, a circle skill's AreaMarker for a second (Spawn, RemoveWO);
    /// the nearest other living player (of another side) in the skill's reach is hit: Attack
    /// [attacker, target, button, damage], Heal [target, -damage, health], Effect [target, key,
    /// count] for a skill with an effect; at 0 health it falls FallMs later.
    /// </summary>
    void Attack(Session s, ArrayList p)
    {
        var f = s.Player;
        short button = (short)p[0];
        float dx = (float)p[1], dz = (float)p[2];
        var skill = Skills[f.Model.Name][button];
        var match = MatchOf(f, State);
        if (match.Phase != 2 || f.Hp <= 0 || f.Ready.TryGetValue(button, out var ready) && ready > DateTime.Now)
        {
            Log(f.Account.Nick + " button " + button + " refused");
            return;
        }
        f.Ready[button] = DateTime.Now.AddMilliseconds(skill.CoolDownMs);
        float length = (float)Math.Sqrt(dx * dx + dz * dz);
        if (length > 0.001f) f.Rot = (short)Math.Round(Math.Atan2(dx, dz) * 180 / Math.PI);

        Broadcast(match, "Anim", f.Wid, skill.Anim, 1f);
        Broadcast(match, "RunFX", f.Wid, skill.Anim);
        s.Send("CoolDown", button, skill.CoolDownMs);
        if (skill.Type == 2)
        {
            int marker = State.NextWid++;
            Broadcast(match, "Spawn", marker, "AreaMarker", new ArrayList { f.X, 0f, f.Z, (short)0 });
            Later(1000, () => Broadcast(match, "RemoveWO", marker));
        }

        var target = match.InWorld
            .Where(o => o != f && o.Hp > 0 && (match.Type != "TDM" || o.Side != f.Side) && InReach(skill, f, o, dx / Math.Max(length, 1e-6f), dz / Math.Max(length, 1e-6f), length > 0.001f))
            .OrderBy(o => Dist(f, o)).FirstOrDefault();
        if (target == null) return;
        target.Hp = Math.Max(0, target.Hp - skill.Damage);
        Broadcast(match, "Attack", f.Wid, target.Wid, button, skill.Damage);
        Broadcast(match, "Heal", target.Wid, -skill.Damage, target.Percent);
        if (skill.Effect != null)
        {
            target.Effects.TryGetValue(skill.Effect, out int count);
            target.Effects[skill.Effect] = ++count;
            Broadcast(match, "Effect", target.Wid, skill.Effect, count);
        }
        if (target.Hp == 0) Later(FallMs, () => Die(match, f, target));
    }

    static float Dist(WorldPlayer a, WorldPlayer b) => (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Z - b.Z) * (a.Z - b.Z));

    /// <summary>Within range; and, when aimed, ahead along the line (Aim, Rect: half the width, at least 1) or inside the cone (Angle: width in degrees).</summary>
    static bool InReach(Skill skill, WorldPlayer f, WorldPlayer o, float dx, float dz, bool aimed)
    {
        float ox = o.X - f.X, oz = o.Z - f.Z, dist = Dist(f, o);
        if (dist > skill.Range) return false;
        if (!aimed || skill.Type == 2 || dist < 0.01f) return true;
        float along = ox * dx + oz * dz;
        if (skill.Type == 1) return along / dist >= Math.Cos(skill.Width * 0.5 * Math.PI / 180);
        return along >= 0 && Math.Abs(ox * dz - oz * dx) <= Math.Max(skill.Width * 0.5f, 1f);
    }

    /// <summary>
    /// At 0 health: Anim [victim, KO], Move [its row, Dead] and UIKilling [killer, victim] to
    /// everyone, the score (WorldMatch.cs), Wait ["RespawnWait", ms] to the victim; after it the victim respawns at the spawn
    /// point farthest from the others with full health: Respawn [wid, Idle], Heal, Move, and its
    /// effects cleared (Effect [wid, key, 0]).
    /// </summary>
    void Die(Match match, WorldPlayer killer, WorldPlayer victim)
    {
        Broadcast(match, "Anim", victim.Wid, (short)7, 1f);
        Broadcast(match, "Move", MoveRow(victim));
        Broadcast(match, "UIKilling", killer.Wid, victim.Wid);
        Scored(match, killer, victim);
        Send(victim, "Wait", "RespawnWait", RespawnMs);
        Later(RespawnMs, () =>
        {
            if (!match.InWorld.Contains(victim)) return;
            var spawn = SpawnPoints.OrderByDescending(sp => match.InWorld.Where(o => o != victim)
                .Select(o => (o.X - sp.x) * (o.X - sp.x) + (o.Z - sp.z) * (o.Z - sp.z)).DefaultIfEmpty(0).Min()).First();
            victim.X = spawn.x;
            victim.Z = spawn.z;
            victim.Hp = victim.Model.HP;
            Broadcast(match, "Respawn", victim.Wid, (short)0);
            Broadcast(match, "Heal", victim.Wid, victim.Hp, 100);
            Broadcast(match, "Move", MoveRow(victim));
            foreach (var key in victim.Effects.Keys.ToList())
            {
                victim.Effects.Remove(key);
                Broadcast(match, "Effect", victim.Wid, key, 0);
            }
        });
    }

    /// <summary>Runs the action after ms, under the lock on State like a handler.</summary>
    void Later(int ms, Action action)
    {
        Task.Delay(ms).ContinueWith(_ =>
        {
            try { lock (State) action(); }
            catch (Exception ex) { Log("timer failed: " + ex); }
        });
    }

    /// <summary>A world connection that ends drops its player from the match: the others get RemoveWO [wid].</summary>
    void Leave(Session s)
    {
        var f = s.Player;
        var match = State.Matches.Values.FirstOrDefault(m => m.InWorld.Contains(f));
        if (match == null || f.Session != s) return;
        match.InWorld.Remove(f);
        match.Players.Remove(f.Account);
        Broadcast(match, "RemoveWO", f.Wid);
    }
}
