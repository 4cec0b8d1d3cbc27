// Stand-in for the game's server: each account's profile (stats, ranking by score, match
// history), recorded by the world side at the end of a match.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public partial class Account
{
    /// <summary>The matches played, newest first, as ProfileHistory answers them.</summary>
    public List<Hashtable> History = new List<Hashtable>();
    public int PlayTime, Matches, Wins, Kills, Deaths, Score;
}

public partial class ServerState
{
    /// <summary>The ranking's update period in seconds; the client asks again when it ends.</summary>
    public int RankingEvery = 300;

    /// <summary>
    /// Records a match the account played. row: Map, Mode ("DM" or "TDM"), Fighter (model name),
    /// Win (1 won, -1 lost, 0 draw; in DM 1 for the first place), Place, Kills, Deaths, Points
    /// (all ints but Map, Mode, Fighter). It goes first in the history; seconds adds to the play
    /// time, the counts to the stats, Points to the ranking's score.
    /// </summary>
    public void RecordMatch(Account a, Hashtable row, int seconds)
    {
        a.History.Insert(0, row);
        a.PlayTime += seconds;
        a.Matches++;
        if ((int)row["Win"] == 1) a.Wins++;
        a.Kills += (int)row["Kills"];
        a.Deaths += (int)row["Deaths"];
        a.Score += (int)row["Points"];
    }

    public string CountryName(int id) => Countries.FirstOrDefault(c => c.Id == id)?.Name ?? "";
}

public partial class GameServer
{
    partial void AddProfileKeys()
    {
        _keys["ProfileStats"] = ProfileStats;
        _keys["ProfileRanking"] = ProfileRanking;
        _keys["ProfileHistory"] = ProfileHistory;
        foreach (var (key, text) in new[] { ("AvatarName_gangsta", "Gangsta"), ("AvatarName_wrestler", "Wrestler"),
            ("Profile_TDM_WIN", "Win"), ("Profile_TDM_LOSE", "Lose"), ("Profile_TDM_DRAW", "Draw"),
            ("Place1", "1st place"), ("Place2", "2nd place"), ("Place3", "3rd place"), ("Place4", "4th place") })
            State.Texts[key] = text;
    }

    /// <summary>ProfileStats -> [profile {nick, country, Favourite}, stats {play_time, matches, wins, kills, deaths, score}].</summary>
    void ProfileStats(Session s, ArrayList p)
    {
        var a = s.Account;
        s.Send("ProfileStats",
            new Hashtable { { "nick", a.Nick }, { "country", State.CountryName(a.Country) }, { "Favourite", a.Selected.Split('_')[0] } },
            new Hashtable { { "play_time", a.PlayTime }, { "matches", a.Matches }, { "wins", a.Wins }, { "kills", a.Kills }, { "deaths", a.Deaths }, { "score", a.Score } });
    }

    /// <summary>
    /// ProfileRanking [type "Global" or "Local"] -> [[type, the account's country, seconds to the
    /// next update, my place, my score, my nick, my uid], then [place, uid, nick, score] by score]
    /// over all accounts, or (Local) those of the account's country.
    /// </summary>
    void ProfileRanking(Session s, ArrayList p)
    {
        string type = (string)p[0];
        var a = s.Account;
        var ranked = State.Accounts.Values.Where(x => type != "Local" || x.Country == a.Country)
            .OrderByDescending(x => x.Score).ThenBy(x => x.Uid).ToList();
        int next = State.RankingEvery - (int)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() % State.RankingEvery);
        var answer = new List<object> { new ArrayList { type, State.CountryName(a.Country), next, ranked.IndexOf(a) + 1, a.Score, a.Nick, a.Uid } };
        answer.AddRange(ranked.Select((x, i) => new ArrayList { i + 1, x.Uid, x.Nick, x.Score }));
        s.Send("ProfileRanking", answer.ToArray());
    }

    /// <summary>ProfileHistory -> one row per match the account played, newest first.</summary>
    void ProfileHistory(Session s, ArrayList p)
    {
        s.Send("ProfileHistory", s.Account.History.ToArray());
    }
}
