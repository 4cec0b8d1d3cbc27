/*
 * Runs whole matches end to end: each test gets a logged-in client from WorldTests.InMatch,
 * changes the server's world players under the server State lock, and then polls HUD texts, the
 * raw second client's messages and the server's account records. AnnKillsBob is the shared set-up
 * for a kill. It puts Bob in front of Ann with little health left and presses the attack input.
 * EndMs is static on GameServer, so the tests that need it set it before calling InMatch.
 */
using UnityEngine;
using Xunit;
using static WorldTests;
using StandIn = Rewired.ReInput.StandIn;

public class MatchTests
{
    /// <summary>
    /// Hud ends with a slash so child names can be appended, e.g. Hud + "Timer" gives
    /// "WorldCanvas/Timer".
    /// </summary>
    const string Hud = "WorldCanvas/", Announce = Hud + "Announces/Text";

    /// <summary>Ann hits Bob, standing ahead with little health left, until he falls.</summary>
    static void AnnKillsBob(Game game, Match match)
    {
        var bob = Player(match, 2);
        // Written under the State lock, as everywhere these tests touch server data while it runs.
        // Ann starts at (-6,0,-6) (see WorldTests), so (-6,-4) is two units ahead of her, and 10
        // health is less than the 240 one hit takes in WorldTests.
        lock (game.server.State) (bob.X, bob.Z, bob.Hp) = (-6, -4, 10);
        // Waits until the client knows Bob's world object before attacking.
        game.Until(() => NetworkObjectsManager.Instance.GetNetworkObject(bob.Wid) != null);
        // The same press, two-frame hold and release produces the Attack message checked in
        // WorldTests.AnAttackHurtsTheOneAheadAndItsButtonCoolsDown.
        StandIn.Press(8);
        game.Frames(2);
        StandIn.Release(8);
    }

    [Fact]
    public void TheClockCountsDownThePreparationWhenNoAttackCountsThenTheFight()
    {
        // prepareMs 2000 gives a two-second preparation countdown before the fight.
        var (game, match, client) = InMatch(prepareMs: 2000);
        using (game)
        {
            // Bob stands one unit from Ann's start at (-6,-6).
            lock (game.server.State) (Player(match, 2).X, Player(match, 2).Z) = (-6, -5);
            // Bob's attack goes out during preparation, and the last assertion finds Ann's health
            // at 1200 after the fight has begun.
            client.Send("Attack", (short)0, 0f, 0f);
            // When the countdown shows 1, the timer reads 00:01 and is drawn red.
            game.Until(() => game.Text(Announce) == "1");
            Assert.Equal("00:01", game.Text(Hud + "Timer"));
            Assert.Equal((Color)new Color32(230, 0, 0, 255), game.Find<TMPro.TMP_Text>(Hud + "Timer").color);
            game.Until(() => game.Text(Announce) == "Fight!");
            // The fight timer starts from InMatch's default fightMs of 300000 (05:00), and 04:59
            // is also accepted in case a second has already passed.
            Assert.Matches("0(5:00|4:59)", game.Text(Hud + "Timer"));
            Assert.Equal(1200, Player(match, 1).Hp);
        }
    }

    [Fact]
    public void AKillIsInTheFeedWithTheOwnNameMarkedAnnouncedAndOnTheScoreboard()
    {
        var (game, match, client) = InMatch();
        using (game)
        {
            AnnKillsBob(game, match);
            // The first kill of the match is announced as first blood with the killer's name.
            game.Until(() => game.Text(Announce) == "First blood: Ann");
            Assert.Equal("<color=#C02DC3>Ann <sprite=1> <color=#D03B3B>Bob", game.Text(Hud + "Killing/Row(Clone)"));
            // Appending "#2" to a path addresses the second object of that name, as with Bob's row
            // below.
            const string rows = Hud + "Scoreboard/Rows/Row(Clone)";
            Assert.Equal("#1", game.Text(Hud + "Scoreboard/Header"));
            // Ann's row shows one kill worth 100 points.
            Assert.Equal(("Ann", "1", "100"), (game.Text(rows + "/Name"), game.Text(rows + "/Kills"), game.Text(rows + "/Points")));
            Assert.Equal(("Bob", "1"), (game.Text(rows + "#2/Name"), game.Text(rows + "#2/Deaths")));
            Assert.Equal(("1st place", "20"), (game.Text(Hud + "Scoreboard/Me/Place"), game.Text(Hud + "Scoreboard/Me/Cash")));
        }
    }

    [Fact]
    public void AtTheEndThePlacesShowTheMatchIsRecordedAndThePlayerIsBackInTheLobbyWithTheReward()
    {
        // A short EndMs and a 2000 ms fight make the match end within the test's waits.
        GameServer.EndMs = 1000;
        var (game, match, client) = InMatch(fightMs: 2000);
        using (game)
        {
            game.Until(() => Shown(game, Hud + "EndGameDM"));
            // With no kills Ann still places first and is rewarded +100.
            Assert.Equal(("1st place", "+100"), (game.Text(Hud + "EndGameDM/Result"), game.Text(Hud + "EndGameDM/Reward")));
            Assert.Equal("2. Bob  0/0  0  +0", game.Text(Hud + "EndGameDM/Row(Clone)#2"));
            game.Until(() => game.InLobby);
            Assert.Equal("Lobby", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.NotNull(Object.FindObjectOfType<LobbyCharacterController>());
            // The lobby shows cash with a space between thousands, as in 1 100.
            game.Until(() => game.Text("UI/Lobby/TopBar/Cash") == "1 100");
            var ann = game.server.State.Accounts["ann@x.io"];
            // The server recorded one match and one win for Ann, and her first history entry is a
            // DM finished in first place.
            Assert.Equal((1, 1, "DM", 1), (ann.Matches, ann.Wins, ann.History[0]["Mode"], ann.History[0]["Place"]));

            // Bob's raw client, still in the world, is told the match is over; entering again
            // afterwards finds no match.
            Assert.Equal("WorldExitMatchOver", Next(client, "WorldExit")[0]);
            Enter(game, client, 2, "bob-token");
            Assert.Equal("WorldExitNoMatch", Next(client, "WorldExit")[0]);
        }
    }

    [Fact]
    public void ATeamMatchShowsTheTeamsKillsAndItsWinnerUntilThePlayerGoesBack()
    {
        // EndMs 5000 keeps the TDM end screen up long enough to click EndMatch.
        GameServer.EndMs = 5000;
        var (game, match, client) = InMatch(fightMs: 3000, type: "TDM");
        using (game)
        {
            AnnKillsBob(game, match);
            // Ann's kill counts for team 1 in the TDM panel.
            game.Until(() => game.Text(Hud + "InfoTDM/Team1") == "1");
            Assert.Equal("0", game.Text(Hud + "InfoTDM/Team2"));
            game.Until(() => Shown(game, Hud + "EndGameTDM"));
            // A 1 : 0 team win pays +120, against the +100 for first place in DM above.
            Assert.Equal(("Win", "1 : 0", "+120"), (game.Text(Hud + "EndGameTDM/Result"), game.Text(Hud + "EndGameTDM/Score"), game.Text(Hud + "EndGameTDM/Reward")));
            game.Click(Hud + "EndGameTDM/EndMatch");
            // The shorter limit of 2 means the button, not the end timer, must bring Ann back.
            game.Until(() => game.InLobby, 2);
        }
    }

    [Fact]
    public void LeavingTheArenaAsksThenTakesThePlayerOutForEveryone()
    {
        var (game, match, client) = InMatch();
        using (game)
        {
            // Ann's world id is read first: Player looks her up in InWorld, and she is no longer
            // there once she has left.
            int ann = Player(match, 1).Wid;
            game.Click(Hud + "LeaveArena");
            // Each wait gives the popup time to open or close before the next click or check.
            game.Wait(0.4f);
            Assert.Equal("Are you sure you want to leave the arena?", game.Text("Popups/InfoPopup/Message"));
            // Answering No keeps Ann in the world.
            game.Click("Popups/InfoPopup/No");
            game.Wait(0.4f);
            Assert.False(game.InLobby);
            game.Click(Hud + "LeaveArena");
            game.Wait(0.4f);
            game.Click("Popups/InfoPopup/Yes");
            game.Until(() => game.InLobby);
            // Bob's client is told to remove Ann's world object, and her id is the only argument.
            Assert.Equal(new System.Collections.ArrayList { ann }, Next(client, "RemoveWO"));
            // The server also drops her from the match's players.
            Assert.Empty(match.Players.FindAll(a => a.Uid == 1));
        }
    }

    [Fact]
    public void InTheWorldThePingGoesAndComesBack()
    {
        // Only Ann enters. The handler counts ping events until at least one arrives.
        var (game, match, client) = InMatch(bobEnters: false);
        using (game)
        {
            int pings = 0;
            ComEventSystem.OnPing += _ => pings++;
            game.Until(() => pings > 0);
        }
    }
}
