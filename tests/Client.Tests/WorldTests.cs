/*
 * Holds the shared world fixtures and the tests of entering and playing in the world. InMatch puts
 * Ann, Bob and a match on the server, logs Ann in through the UI, gives the client a world-enter
 * message with the server's world port, and can have Bob enter on a raw uJalveviaClient. It
 * returns once the server counts the expected players in the world. Enter, Next, Player and Shown
 * are used by MatchTests too. Next takes messages off the raw client's queue until one of the
 * asked command arrives, so earlier messages of other kinds are gone.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
    /// <summary>Ann logs in through the login window; Bob, the other player, is a raw client on the world port.</summary>
    internal static (Game, Match, uJalveviaClient) InMatch(bool bobEnters = true, int prepareMs = 0, int fightMs = 300000, string type = "DM")
    {
        (GameServer.PrepareMs, GameServer.MatchLengthMs) = (prepareMs, fightMs);
        // The timings just set are static on GameServer. With prepareMs 0 the fight starts at
        // once, and 300000 ms is the 05:00 the match timer shows.
        var game = new Game();
        var ann = new Account { Uid = 1, Email = "ann@x.io", Nick = "Ann", Pass = "pw" };
        // Bob's token is what Enter sends, and the WorldTests test AWrongTokenIsSentAway shows a
        // different token refused.
        var bob = new Account { Uid = 2, Email = "bob@x.io", Nick = "Bob", Pass = "pw", Token = "bob-token", Selected = "wrestler_red_1" };
        game.server.State.Accounts[ann.Email] = ann;
        game.server.State.Accounts[bob.Email] = bob;
        // Players lists both accounts in the match; InWorld holds only those who have actually
        // entered.
        var match = new Match { Id = 1, Map = "Arena", Type = type, Players = { ann, bob } };
        game.server.State.Matches[1] = match;
        game.Until(() => GameManager.Inited);
        game.Type("Popups/LoginPopup/Credentials/LoginWindow/Email", ann.Email);
        game.Type("Popups/LoginPopup/Credentials/LoginWindow/Password", ann.Pass);
        game.Click("Popups/LoginPopup/Credentials/LoginWindow/LoginButton");
        // A uid of 1 in the client's credentials means Ann's login went through.
        game.Until(() => GameData.credentialsData.credentials.uid == 1);

        // The static list holds the match id, map, type, host and world port; setting it makes the
        // client join the world, as the next wait shows.
        ComEventSystem.comWorldEnterArrayList = new ArrayList { "1", "Arena", type, "127.0.0.1", game.server.WorldPort };
        game.Until(() => NetworkObjectsManager.Instance.player != null);
        var client = new uJalveviaClient(0);
        if (bobEnters) Enter(game, client, 2, "bob-token");
        // InWorld is read under the State lock; it must reach 2 when Bob enters and 1 otherwise.
        Assert.True(System.Threading.SpinWait.SpinUntil(() => { lock (game.server.State) return match.InWorld.Count == (bobEnters ? 2 : 1); }, 5000));
        return (game, match, client);
    }

    internal static void Enter(Game game, uJalveviaClient client, int uid, string token)
    {
        client.Connect("127.0.0.1", game.server.WorldPort);
        Assert.True(System.Threading.SpinWait.SpinUntil(() => client.isConnected, 5000));
        // WorldEnter carries the uid and the token the server checks.
        client.Send("WorldEnter", uid, token);
    }

    /// <summary>The raw client's next message of that kind.</summary>
    internal static ArrayList Next(uJalveviaClient client, string com)
    {
        // Each TryTake waits up to 5000 ms; messages of other commands are dropped, and a timeout
        // fails the test with the command's name.
        while (client._Queue.TryTake(out GE ge, 5000))
            if (GE.pid2com(ge.PID) == com) return ge.AL;
        throw new Xunit.Sdk.XunitException("no " + com);
    }

    /// <summary>
    /// Single throws unless exactly one world player has the uid, so it fails for a player who is
    /// not in the world.
    /// </summary>
    internal static WorldPlayer Player(Match match, int uid) => match.InWorld.Single(f => f.Account.Uid == uid);
    internal static bool Shown(Game game, string path)
    {
        // Find throws ArgumentException when nothing is at the path, which counts as not shown.
        try { return game.Find(path) != null; }
        catch (System.ArgumentException) { return false; }
    }

    static CharacterNetworkObject Character(int wid) => (CharacterNetworkObject)NetworkObjectsManager.Instance.GetNetworkObject(wid);

    [Fact]
    public void EnteringLoadsTheWorldWithTheOwnPlayerTheSkillsAndTheClock()
    {
        var (game, match, client) = InMatch(bobEnters: false);
        using (game)
        {
            var player = NetworkObjectsManager.Instance.player;
            Assert.Equal("World", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.False(AreaUI.LobbyUIViews.Instance.isActiveAndEnabled);
            Assert.Equal(Player(match, 1).Wid, player.worldObjectInfo.worldID);
            // Ann's starting point, which the other tests place targets relative to.
            Assert.Equal(new Vector3(-6, 0, -6), player.transform.position);
            // The timer starts with 0 once the match clock runs.
            game.Until(() => game.Text("WorldCanvas/Timer").StartsWith("0"));
            Assert.Equal(1f, game.Find<CanvasGroup>("Controls/Action1").alpha);
            Assert.Equal(1f, game.Find<CanvasGroup>("Controls/Action4").alpha);
        }
    }

    [Fact]
    public void AWrongTokenIsSentAway()
    {
        var (game, match, client) = InMatch(bobEnters: false);
        using (game)
        {
            Enter(game, client, 2, "stale");
            // The stale token is refused and Bob is not added: only Ann is in the world.
            Assert.Equal("WorldExitWrongToken", Next(client, "WorldExit")[0]);
            Assert.Single(match.InWorld);
            client.Disconnect();
        }
    }

    [Fact]
    public void TheOtherPlayerAppearsAndDisappearsWhenItLeaves()
    {
        var (game, match, client) = InMatch();
        using (game)
        {
            var rows = Next(client, "woInfo");
            // The second field of the two rows holds 1 and 2.
            Assert.Equal(new[] { 1, 2 }, rows.Cast<ArrayList>().Select(r => (int)r[1]));
            int bob = Player(match, 2).Wid;
            // Bob shows up on Ann's client as an NPCNetworkObject at (6,0,6).
            game.Until(() => NetworkObjectsManager.Instance.GetNetworkObject(bob) is NPCNetworkObject);
            Assert.Equal(new Vector3(6, 0, 6), Character(bob).transform.position);
            Assert.Equal("Bob", Character(bob).worldObjectInfo.userName);
            client.Disconnect();
            // Disconnecting Bob removes his object from Ann's client.
            game.Until(() => Object.FindObjectOfType<NPCNetworkObject>() == null);
        }
    }

    [Fact]
    public void TheStickMovesThePlayerForEveryone()
    {
        var (game, match, client) = InMatch();
        using (game)
        {
            var player = NetworkObjectsManager.Instance.player;
            Rewired.ReInput.StandIn.SetAxis(0, 1);
            // Holding axis 0 at 1 for 0.6 s moves Ann, and Bob's client receives a Move whose
            // first row starts with her world id.
            game.Wait(0.6f);
            Rewired.ReInput.StandIn.SetAxis(0, 0);
            var row = Next(client, "Move");
            Assert.Equal(Player(match, 1).Wid, ((ArrayList)row[0])[0]);
            var ann = Player(match, 1);
            // The server now has Ann's X above and Z below her start of -6, -6.
            Assert.True(ann.X > -6 && ann.Z < -6, ann.X + " " + ann.Z);
            // The client's position settles on the server's, within 0.01.
            game.Until(() => (player.transform.position - new Vector3(ann.X, 0, ann.Z)).magnitude < 0.01f);
        }
    }

    [Fact]
    public void AnAttackHurtsTheOneAheadAndItsButtonCoolsDown()
    {
        var (game, match, client) = InMatch();
        using (game)
        {
            var bob = Player(match, 2);
            (bob.X, bob.Z) = (-6, -4);
            game.Until(() => NetworkObjectsManager.Instance.GetNetworkObject(bob.Wid) != null);
            Rewired.ReInput.StandIn.Press(8);
            game.Frames(2);
            Rewired.ReInput.StandIn.Release(8);
            // 1360 hit points remain after the 240 hit, out of 1600, and 1360 / 1600 is the 85 the
            // client shows.
            game.Until(() => Character(bob.Wid).health == 85);
            Assert.Equal(1360, bob.Hp);
            Assert.True(game.Find<CircleGraphicsCoolDown>("Controls/Action2").isCoolingDown);
            Assert.False(game.Find<CanvasGroup>("Controls/Action2").interactable);
            // Bob's client gets the attacker's world id, the target's, a short 1 and the 240 hit
            // points taken.
            Assert.Equal(new ArrayList { Player(match, 1).Wid, bob.Wid, (short)1, 240 }, Next(client, "Attack"));

            // A second press while the button cools down leaves Bob's health at 1360.
            Rewired.ReInput.StandIn.Press(8);
            game.Frames(2);
            Rewired.ReInput.StandIn.Release(8);
            game.Wait(0.3f);
            Assert.Equal(1360, bob.Hp);
        }
    }

    [Fact]
    public void AtZeroHealthThePlayerFallsWaitsAndComesBack()
    {
        // RespawnMs is static on GameServer and sets how long Ann stays down here.
        GameServer.RespawnMs = 1500;
        var (game, match, client) = InMatch();
        using (game)
        {
            var ann = Player(match, 1);
            var bob = Player(match, 2);
            // Takes the woInfo message off Bob's queue.
            Next(client, "woInfo");
            (bob.X, bob.Z, ann.Hp) = (-6, -5, 10);
            // Bob attacks Ann from one unit away; with 10 health left, she falls.
            client.Send("Attack", (short)2, 0f, 0f);
            game.Until(() => Shown(game, "UI/Wait") && game.Text("UI/Wait/Desc") == "Respawn in");
            var player = NetworkObjectsManager.Instance.player;
            Assert.Equal(0, player.health);
            // The player's layer is 11 while dead and goes back to 8 once she returns.
            Assert.Equal(11, player.gameObject.layer);
            Assert.Contains("Bob", game.Text("WorldCanvas/Killing/Row(Clone)"));
            // Bob's client is told of the kill: Bob's world id first, then Ann's.
            Assert.Equal(new ArrayList { bob.Wid, ann.Wid }, Next(client, "UIKilling"));
            Assert.NotNull(Object.FindObjectOfType<ProjectorNetworkAsset>());
            game.Until(() => Shown(game, "WorldCanvas/Effects/Effect(Clone)"));
            // The projector appears after the death and is gone before Ann's health is back to
            // 100.
            game.Until(() => Object.FindObjectOfType<ProjectorNetworkAsset>() == null);
            game.Until(() => player.health == 100);
            Assert.Equal(8, player.gameObject.layer);
            // Ann comes back at (6,0,6), not at her first spot.
            game.Until(() => (player.transform.position - new Vector3(6, 0, 6)).magnitude < 0.01f);
            game.Until(() => !Shown(game, "WorldCanvas/Effects/Effect(Clone)"));
        }
    }
}
