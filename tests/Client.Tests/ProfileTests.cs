using System.Collections;
using System.Linq;
using AreaUI;
using UnityEngine;
using Xunit;
using static Rewired.ReInput;

public class ProfileTests
{
    /// <summary>
    /// Base path of the profile view; TrimEnd('/') gives the view's own object path.
    /// </summary>
    const string V = "UI/Lobby/Views/Profile/";

    /// <summary>
    /// Win is 1 for a win and -1 for a loss; the History test shows -1 displayed as Lose.
    /// </summary>
    static Hashtable Row(string mode, string fighter, int win, int place, int kills, int deaths, int points) => new Hashtable
        { { "Map", "arena" }, { "Mode", mode }, { "Fighter", fighter }, { "Win", win }, { "Place", place }, { "Kills", kills }, { "Deaths", deaths }, { "Points", points } };

    /// <summary>
    /// Ann (Poland) and Bob (UK) have played, Cid (Poland) not; Ann logs in through the login
    /// window, walks into the profile area, presses the action button and opens the page.
    /// </summary>
    static Game InProfile(string page, int rankingEvery = 300)
    {
        var game = new Game();
        // 300 keeps the ranking countdown out of the way during a test, while the countdown test
        // passes 1 so the client asks again within its wait.
        game.server.State.RankingEvery = rankingEvery;
        var s = game.server.State;
        var ann = new Account { Uid = 1, Email = "ann@x.io", Nick = "Ann", Pass = "pw", Country = 1, Selected = "wrestler_blue_1" };
        var bob = new Account { Uid = 2, Email = "bob@x.io", Nick = "Bob", Pass = "pw", Country = 2 };
        foreach (var a in new[] { ann, bob, new Account { Uid = 3, Email = "cid@x.io", Nick = "Cid", Pass = "pw", Country = 1 } }) s.Accounts[a.Email] = a;
        // Ann's records add up to 7 kills, 5 deaths and 70 points, and the last arguments 300 +
        // 420 = 720 appear as 0h 12m, i.e. seconds played.
        s.RecordMatch(ann, Row("DM", "wrestler", 1, 1, 5, 1, 50), 300);
        s.RecordMatch(ann, Row("TDM", "gangsta", -1, 3, 2, 4, 20), 420);
        // Bob's 90 points beat Ann's 70, so he leads the global ranking; Cid, with no matches,
        // comes last.
        s.RecordMatch(bob, Row("TDM", "gangsta", 1, 1, 6, 2, 90), 600);

        // The short wait gives the login popup time to open before typing.
        game.Until(() => GameManager.Inited);
        game.Wait(0.4f);
        const string login = "Popups/LoginPopup/Credentials/LoginWindow/";
        game.Type(login + "Email", "ann@x.io");
        game.Type(login + "Password", "pw");
        game.Click(login + "LoginButton");
        game.Until(() => game.InLobby);
        // Axis 0 at -1 walks Ann until the lobby reports the profile section, and zeroing it stops
        // her there.
        StandIn.SetAxis(0, -1);
        game.Until(() => LobbyUIViews.Instance.currentUISection == UISection.Profile);
        StandIn.SetAxis(0, 0);
        // Input 7, held for two frames, opens the profile view; the menu is clicked only once the
        // view reports itself opened.
        StandIn.Press(7);
        game.Frames(2);
        StandIn.Release(7);
        game.Until(() => game.Find<UIView>(V.TrimEnd('/')).isOpened);
        game.Click(V + "Menu/" + page);
        return game;
    }

    /// <summary>
    /// GetComponentsInChildren returns the labels in hierarchy order, which is the row order the
    /// tests compare.
    /// </summary>
    static string[] Rows(Game game, string path, string label) =>
        game.Find(path).GetComponentsInChildren<TMPro.TMP_Text>().Where(t => t.name == label).Select(t => t.text).ToArray();

    [Fact]
    public void StatsShowTheProfileTheFavouriteAndTheRecordedMatches()
    {
        using var game = InProfile("Stats");
        game.Until(() => game.Text(V + "Stats/nick") == "Ann");
        // Ann's totals from her two records: 2 matches, 1 win, 5+2 kills, 1+4 deaths, 50+20 score.
        Assert.Equal(new[] { "Poland", "Wrestler", "0h 12m", "2", "1", "7", "5", "70" },
            new[] { "country", "Favourite", "play_time", "matches", "wins", "kills", "deaths", "score" }.Select(k => game.Text(V + "Stats/" + k)));
        // The icon's sprite name is "Icon" followed by the fighter name.
        Assert.Equal("Iconwrestler", game.Find<UnityEngine.UI.Image>(V + "Stats/Icon").sprite.name);
    }

    [Fact]
    public void RankingListsBothTabsByScoreWithTheOwnRowMarked()
    {
        using var game = InProfile("Ranking");
        // The global tab lists all three accounts, sorted by score.
        game.Until(() => Rows(game, V + "Ranking/Rows", "Name").Length == 3);
        Assert.Equal(new[] { "Bob", "Ann", "Cid" }, Rows(game, V + "Ranking/Rows", "Name"));
        // Only Ann's row has its isMe marker active.
        Assert.Equal(new[] { "Ann" }, game.Find(V + "Ranking/Rows").GetComponentsInChildren<ProfileRankingItem>()
            .Where(r => r.isMe[0].gameObject.activeSelf).Select(r => r.Name.text));
        // Ann is second globally, behind Bob, and her points are shown after a sprite.
        Assert.Equal(new[] { "2.", "Ann", "<sprite=1> 70", "(you)" }, new[] { "Position", "Name", "Points", "You" }.Select(l => game.Text(V + "Ranking/Me/" + l)));
        Assert.True(game.Find<SelectableButton>(V + "Ranking/Global").selected);

        game.Click(V + "Ranking/Local");
        // The local tab keeps only Ann's country, so Bob is dropped and Ann moves up to first.
        game.Until(() => Rows(game, V + "Ranking/Rows", "Name").Length == 2);
        Assert.Equal(new[] { "Ann", "Cid" }, Rows(game, V + "Ranking/Rows", "Name"));
        Assert.Equal("1.", game.Text(V + "Ranking/Me/Position"));
        Assert.Equal("Local(Poland)", game.Text(V + "Ranking/Local/Label"));
        Assert.True(game.Find<SelectableButton>(V + "Ranking/Local").selected);
        Assert.False(game.Find<SelectableButton>(V + "Ranking/Global").selected);
    }

    [Fact]
    public void RankingAsksAgainWhenTheCountdownEnds()
    {
        using var game = InProfile("Ranking", 1);
        var s = game.server.State;
        game.Until(() => Rows(game, V + "Ranking/Rows", "Name").Length == 3);
        // Cid's 200 points overtake Bob's 90; the State is changed under its lock while the server
        // runs.
        lock (s) s.RecordMatch(s.Accounts["cid@x.io"], Row("DM", "gangsta", 1, 1, 9, 0, 200), 300);
        // Only a new request can put Cid on top, so this passes only if the countdown of 1 makes
        // the client ask again.
        game.Until(() => Rows(game, V + "Ranking/Rows", "Name").FirstOrDefault() == "Cid", 5);
    }

    [Fact]
    public void HistoryShowsEachMatchWithItsIconsAndResult()
    {
        using var game = InProfile("History");
        game.Until(() => Rows(game, V + "History/Rows", "Result").Length == 2);
        // Newest first: the TDM loss, recorded second, is listed above the DM win.
        Assert.Equal(new[] { "Lose", "1st place" }, Rows(game, V + "History/Rows", "Result"));
        Assert.Equal(new[] { "2", "5" }, Rows(game, V + "History/Rows", "Kills"));
        var rows = game.Find(V + "History/Rows").GetComponentsInChildren<ProfileHistoryItem>();
        // Each row's mode icon, fighter icon and outline take their sprite names from the recorded
        // Mode and Fighter.
        Assert.Equal(new[] { "IconTDM Icongangsta OutlineTDM", "IconDM Iconwrestler OutlineDM" },
            rows.Select(r => string.Join(" ", new[] { r.ModeIcon, r.CharIcon, r.Ramka }.Select(i => i.sprite.name))));
    }

    [Fact]
    public void ProfileTabsSwitchAndTheirListsSwitchByTheirSelectors()
    {
        using var game = InProfile("Achievements");
        // Achievements opens on the current list with 15 entries.
        Assert.Equal(15, game.Find(V + "Achievements/CurrentList").transform.childCount);
        game.Click(V + "Achievements/Done");
        Assert.True(game.Find(V + "Achievements/DoneList").activeSelf);
        // As in WorldTests.Shown, Find throws ArgumentException for a path it cannot find, so the
        // current list is no longer found.
        Assert.Throws<System.ArgumentException>(() => game.Find(V + "Achievements/CurrentList"));

        game.Click(V + "Menu/Portraits");
        // A tab left behind is hidden by CanvasGroup alpha 0 while its object can still be found.
        Assert.Equal(0f, game.Find<CanvasGroup>(V + "Achievements").alpha);
        Assert.Equal(30, game.Find(V + "Portraits/AvatarList").transform.childCount);
        game.Click(V + "Portraits/Emotes");
        Assert.True(game.Find<SelectableTab>(V + "Portraits/Emotes").selected);
        // Switching to Emotes hides the avatar list in the same way.
        Assert.Throws<System.ArgumentException>(() => game.Find(V + "Portraits/AvatarList"));

        game.Click(V + "Menu/Quests");
        Assert.Equal(5, game.Find(V + "Quests/QuestList").transform.childCount);
        game.Click(V + "Menu/Overview");
        // Overview becomes visible (alpha 1) and the Quests tab just left goes to alpha 0.
        Assert.Equal(1f, game.Find<CanvasGroup>(V + "Overview").alpha);
        Assert.Equal(0f, game.Find<CanvasGroup>(V + "Quests").alpha);
    }
}
