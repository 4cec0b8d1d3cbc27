// Stand-in for the game's server: a match's clock (prepare, fight, end), its score after each kill
// (the scoreboard, first blood and place announcements, the team scores) and its end (places,
// rewards, the accounts' records and currency, then WorldExit).
using System;
using System.Collections;
using System.Linq;
using System.Threading;

public partial class Match
{
    /// <summary>0 not started, 1 prepare, 2 fight, 3 end, 4 over (its players were sent away).</summary>
    public int Phase;
    public DateTime PhaseEnd;
    public Timer Clock;
}

public partial class GameServer
{
    /// <summary>The phases' lengths besides MatchLengthMs (the fight); cash per kill and for a win.</summary>
    public static int PrepareMs = 5000, EndMs = 5000, KillPoints = 100, KillCash = 20, WinCash = 100;

    void AddMatchTexts()
    {
        foreach (var (key, text) in new[] { ("Announce_GetReadyForBattle", "Get ready for battle"), ("Announce_Wait3", "3"),
            ("Announce_Wait2", "2"), ("Announce_Wait1", "1"), ("Announce_Fight", "Fight!"), ("Announce_1MinuteRemaining", "1 minute remaining"),
            ("Announce_2MinutesRemaining", "2 minutes remaining"), ("Announce_FirstBlood", "First blood: {Killer}") })
            State.Texts[key] = text;
    }

    /// <summary>The phase's time left, to the nearest second (the clock ticks each second from the phase's start).</summary>
    static int MsLeft(Match m) => Math.Max(0, (int)Math.Round((m.PhaseEnd - DateTime.Now).TotalSeconds) * 1000);

    /// <summary>The first player in starts the clock: Zegar [phase, ms left] to everyone every second.</summary>
    void StartClock(Match m)
    {
        m.Started = DateTime.Now;
        NextPhase(m, PrepareMs > 0 ? 1 : 2);
        m.Clock = new Timer(_ => { lock (State) Tick(m); }, null, 1000, 1000);
    }

    void Tick(Match m)
    {
        if (m.Phase == 4) return;
        if (MsLeft(m) > 0) Broadcast(m, "Zegar", m.Phase, MsLeft(m));
        else NextPhase(m, m.Phase + 1);
    }

    void NextPhase(Match m, int phase)
    {
        m.Phase = phase;
        m.PhaseEnd = DateTime.Now.AddMilliseconds(phase == 1 ? PrepareMs : phase == 2 ? MatchLengthMs : EndMs);
        if (phase == 4)
        {
            m.Clock.Dispose();
            Broadcast(m, "WorldExit", "WorldExitMatchOver");
            return;
        }
        Broadcast(m, "Zegar", phase, MsLeft(m));
        if (phase == 3) EndMatch(m);
    }

    static IOrderedEnumerable<WorldPlayer> Standing(Match m) => m.InWorld.OrderByDescending(f => f.Points).ThenBy(f => f.Deaths).ThenBy(f => f.Wid);
    static int TeamKills(Match m, int side) => m.InWorld.Where(f => f.Side == side).Sum(f => f.Kills);

    /// <summary>FightStats [[match id], then by place [uid, wid, nick, health %, points, kills, deaths, cash]]; in TDM InfoTDM [team 1 kills, team 2 kills].</summary>
    static void SendScore(Match m)
    {
        var rows = new ArrayList { new ArrayList { (short)m.Id } };
        foreach (var f in Standing(m))
            rows.Add(new ArrayList { f.Account.Uid, f.Wid, f.Account.Nick, (short)f.Percent, (short)f.Points, (short)f.Kills, (short)f.Deaths, (short)f.Cash });
        Broadcast(m, "FightStats", rows.ToArray());
        if (m.Type == "TDM") Broadcast(m, "InfoTDM", TeamKills(m, 1), TeamKills(m, 2));
    }

    /// <summary>
    /// A kill scores for the killer; the first of the match is announced to everyone, later ones
    /// announce the new place to each player whose place changed.
    /// </summary>
    static void Scored(Match m, WorldPlayer killer, WorldPlayer victim)
    {
        var before = Standing(m).ToList();
        bool first = m.InWorld.All(f => f.Kills == 0);
        killer.Kills++;
        killer.Points += KillPoints;
        killer.Cash += KillCash;
        victim.Deaths++;
        SendScore(m);
        if (first)
        {
            Broadcast(m, "Announce", new Hashtable { { "Msg", "{Announce_FirstBlood}" }, { "Time", 3f }, { "Killer", killer.Account.Nick } }, (int)AudioID.UA_First_Blood);
            return;
        }
        var after = Standing(m).ToList();
        foreach (var f in after.Where(f => after.IndexOf(f) != before.IndexOf(f)))
        {
            int place = after.IndexOf(f) + 1;
            Send(f, "Announce", new Hashtable { { "Msg", "Place" + place }, { "Time", 2f } }, (int)(place > 3 ? AudioID.UA_Hahahahahahahahaha : AudioID.UA_First_Place + place - 1));
        }
    }

    /// <summary>
    /// EndGameDM [rows] or EndGameTDM [[winner side or 0, team 1 kills, team 2 kills], rows], a row
    /// [place, wid, nick, side (0 in DM), kills, deaths, points, reward]; the reward (the match's
    /// cash, and WinCash for a win) goes to the account, the match to its records, and Currency to
    /// its master session.
    /// </summary>
    void EndMatch(Match m)
    {
        int t1 = TeamKills(m, 1), t2 = TeamKills(m, 2), winner = t1 > t2 ? 1 : t2 > t1 ? 2 : 0;
        var rows = new ArrayList();
        if (m.Type == "TDM") rows.Add(new ArrayList { winner, t1, t2 });
        int place = 0, seconds = (int)(DateTime.Now - m.Started).TotalSeconds;
        foreach (var f in Standing(m).ToList())
        {
            place++;
            int win = m.Type == "TDM" ? (winner == 0 ? 0 : winner == f.Side ? 1 : -1) : (place == 1 ? 1 : -1), reward = f.Cash + (win == 1 ? WinCash : 0);
            rows.Add(new ArrayList { place, f.Wid, f.Account.Nick, m.Type == "TDM" ? f.Side : 0, f.Kills, f.Deaths, f.Points, reward });
            State.RecordMatch(f.Account, new Hashtable { { "Map", m.Map }, { "Mode", m.Type }, { "Fighter", f.Model.Name }, { "Win", win },
                { "Place", place }, { "Kills", f.Kills }, { "Deaths", f.Deaths }, { "Points", f.Points } }, seconds);
            f.Account.Cash += reward;
            Session[] masters;
            lock (_sessions) masters = _sessions.Where(x => x.Account == f.Account).ToArray();
            foreach (var s in masters)
            {
                try { SendCurrency(s); }
                catch (Exception ex) when (ex is System.IO.IOException || ex is ObjectDisposedException) { }
            }
        }
        Broadcast(m, m.Type == "TDM" ? "EndGameTDM" : "EndGameDM", rows.ToArray());
    }
}
