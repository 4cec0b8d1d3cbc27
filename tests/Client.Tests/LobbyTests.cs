/*
 * Checks the lobby after a login: the character window's models, skins and buy or select buttons,
 * buying with cash or tokens, server refusals, the avatar request cache, walking into areas and
 * joining a match. Tests keep the Account object they seeded, so they read and change the server's
 * copy directly and lock the server state while changing it. Most waits poll label text, because
 * server replies arrive over frames.
 */
using System.Linq;
using AreaUI;
using UnityEngine;
using Xunit;
using StandIn = Rewired.ReInput.StandIn;

public class LobbyTests
{
    const string W = "UI/Lobby/Views/Wardrobe/Window/", Cash = "UI/Lobby/TopBar/Cash", Tokens = "UI/Lobby/TopBar/Tokens",
        L = "Popups/LoginPopup/Credentials/LoginWindow/";

    /// <summary>
    /// Waiting until the client's cash equals the account's ensures the currency reply has arrived,
    /// not just the lobby.
    /// </summary>
    static Game LoggedIn(Account account)
    {
        var game = new Game();
        game.server.State.Accounts[account.Email] = account;
        game.Until(() => GameManager.Inited);
        game.Type(L + "Email", account.Email);
        game.Type(L + "Password", account.Pass);
        game.Click(L + "LoginButton");
        game.Until(() => game.InLobby && GameData.Currency.cash == account.Cash);
        return game;
    }

    static Account Ann(int cash = 1000, int tokens = 50, params string[] owned)
    {
        var ann = new Account { Uid = 1, Email = "ann@x.io", Nick = "Ann", Pass = "pw", Cash = cash, Tokens = tokens };
        // Any look ids passed in are added to the account's owned set.
        ann.Owned.UnionWith(owned);
        return ann;
    }

    /// <summary>Opens the character window (as the quick menu would) on the selected look.</summary>
    static void OpenWardrobe(Game game)
    {
        LobbyUIViews.Open(UISection.Wardrobe);
        // The window opens on the selected look, whose skin label reads black.
        game.Until(() => game.Text(W + "SkinName") == "black");
    }

    static void Step(Game game, string button, string skin)
    {
        game.Click(W + button);
        game.Until(() => game.Text(W + "SkinName") == skin);
    }

    static bool Shown(string path)
    {
        // Commands.Find throws ArgumentException for a path that is not on screen, which is read
        // as not shown.
        try { Commands.Find(path); return true; } catch (System.ArgumentException) { return false; }
    }

    /// <summary>Answers the popup once faded in, and lets it fade out before another opens.</summary>
    static void Confirm(Game game, string button = "Yes")
    {
        game.Wait(0.4f);
        game.Click("Popups/InfoPopup/" + button);
        game.Wait(0.4f);
    }

    [Fact]
    public void TheCharacterWindowShowsEachModelWithItsStatsSkinsVariationsAndButtons()
    {
        using var game = LoggedIn(Ann());
        OpenWardrobe(game);
        Assert.Equal(("Gangsta", "1200", "5.5"), (game.Text(W + "ModelName"), game.Text(W + "Stats/HP"), game.Text(W + "Stats/MSPD")));
        Assert.Equal(3, game.Find(W + "Skins/Cells").transform.Cast<Transform>().Count(c => c.gameObject.activeSelf));
        Assert.Equal(2, game.Find(W + "Variations/Content").transform.childCount);
        // The look opened first has neither a buy nor a select button.
        Assert.False(Shown(W + "Buy") || Shown(W + "Select"));

        Step(game, "NextModel", "blue");
        // The Wrestler's blue skin is priced at 500 cash and 30 tokens.
        Assert.Equal(("Wrestler", "1600", "500", "30"), (game.Text(W + "ModelName"), game.Text(W + "Stats/HP"), game.Text(W + "Buy/Cash/Price"), game.Text(W + "Buy/Tokens/Price")));
        Assert.Equal("wrestler_blue_1", Object.FindObjectOfType<LobbyCharacterController>().character.id);
        Step(game, "Skins/PreviousSkin", "purple");
        // The purple skin shows only the token price.
        Assert.Equal((false, true), (Shown(W + "Buy/Cash"), Shown(W + "Buy/Tokens")));
    }

    [Fact]
    public void BuyingTakesThePriceInItsCurrencyOwnsTheLookAndEachBuyChangesTheLabels()
    {
        var ann = Ann();
        using var game = LoggedIn(ann);
        Assert.Equal(("1 000", "50"), (game.Text(Cash), game.Text(Tokens)));
        OpenWardrobe(game);
        Step(game, "Skins/NextSkin", "red");
        game.Click(W + "Buy/Cash");
        Confirm(game);
        // Cash falling from 1 000 to 200 means the red skin cost 800; the buy also selects it and
        // hides the buy button.
        game.Until(() => game.Text(Cash) == "200");
        Assert.Contains("gangsta_red_1", ann.Owned);
        Assert.Equal("gangsta_red_1", GameData.characterData.selectedCharacter.id);
        game.Until(() => !Shown(W + "Buy"));

        game.Click(W + "Variations/Content/Variation(Clone)#2");
        game.Click(W + "Buy/Tokens");
        Confirm(game);
        // Tokens fall from 50 to 10 for the second variation, a price of 40, and cash is
        // untouched.
        game.Until(() => game.Text(Tokens) == "10");
        Assert.Equal(("200", 10), (game.Text(Cash), ann.Tokens));
        Assert.Contains("gangsta_red_2", ann.Owned);
    }

    [Fact]
    public void TooLittleCashOrTooFewTokensShowsItsPopupAndTheTokensOneLeadsToTheShop()
    {
        var ann = Ann(cash: 100, tokens: 10);
        using var game = LoggedIn(ann);
        OpenWardrobe(game);
        Step(game, "NextModel", "blue");
        // 100 cash is below the 500 price and 10 tokens below 30, so each buy stops at its popup.
        game.Click(W + "Buy/Cash");
        game.Wait(0.4f);
        Assert.Equal("You don't have enough cash", game.Text("Popups/InfoPopup/Message"));
        Confirm(game, "OK");
        game.Click(W + "Buy/Tokens");
        game.Wait(0.4f);
        Assert.Equal("You don't have enough tokens. Buy some?", game.Text("Popups/InfoPopup/Message"));
        Confirm(game);
        game.Until(() => game.Find<UIView>("UI/Lobby/Views/Shop").isOpened);
        // The account is unchanged: the same balances and a single owned entry.
        Assert.Equal((100, 10, 1), (ann.Cash, ann.Tokens, ann.Owned.Count));
    }

    [Fact]
    public void ABuyTheServerRefusesChangesNothing()
    {
        var ann = Ann();
        using var game = LoggedIn(ann);
        OpenWardrobe(game);
        Step(game, "Skins/NextSkin", "red");
        // Only the server's copy drops to 500, under the 800 price, while the client still shows 1
        // 000; the lock keeps this write from racing the server, which works under the same lock.
        lock (game.server.State) ann.Cash = 500;
        bool answered = false;
        // The handler runs when the buy answer arrives, and a false status marks the refusal.
        ComEventSystem.OnAvatarBuy += a => answered = !a.status;
        game.Click(W + "Buy/Cash");
        Confirm(game);
        game.Until(() => answered);
        Assert.Equal(("1 000", 500), (game.Text(Cash), ann.Cash));
        Assert.DoesNotContain("gangsta_red_1", ann.Owned);
        Assert.Equal(ServerState.StarterAvatar, GameData.characterData.selectedCharacter.id);
        Assert.True(Shown(W + "Buy/Cash"));
    }

    [Fact]
    public void SelectingAnOwnedLookIsRememberedForTheNextLogin()
    {
        var ann = Ann(owned: "gangsta_red_1");
        using (var game = LoggedIn(ann))
        {
            OpenWardrobe(game);
            Step(game, "Skins/NextSkin", "red");
            game.Click(W + "Select");
            game.Until(() => GameData.characterData.selectedCharacter.id == "gangsta_red_1");
            // The server account's Selected is what the second login below reads back.
            Assert.Equal("gangsta_red_1", ann.Selected);
            Assert.False(Shown(W + "Select"));
        }
        using (var game = LoggedIn(ann))
            Assert.Equal("gangsta_red_1", GameData.characterData.selectedCharacter.id);
    }

    [Fact]
    public void ASelectTheServerRefusesKeepsTheSelectedLook()
    {
        var ann = Ann(owned: "gangsta_red_1");
        using var game = LoggedIn(ann);
        OpenWardrobe(game);
        Step(game, "Skins/NextSkin", "red");
        // The look stops being owned on the server only, so the client still offers Select and the
        // server refuses it.
        lock (game.server.State) ann.Owned.Remove("gangsta_red_1");
        bool refused = false;
        GameData.characterData.OnSelectedCharacterFail += () => refused = true;
        game.Click(W + "Select");
        game.Until(() => refused);
        Assert.Equal((ServerState.StarterAvatar, ServerState.StarterAvatar), (ann.Selected, GameData.characterData.selectedCharacter.id));
        Assert.True(Shown(W + "Select"));
    }

    [Fact]
    public void AnAvatarRequestIsAnsweredOnceAndOneForNoKnownModelNotAtAll()
    {
        using var game = LoggedIn(Ann());
        int calls = 0;
        // Clearing the cache forces the wrestler request to the server; the request with an empty
        // model gets no answer at all.
        GameData.characterData.CleanAvatarData("wrestler");
        GameData.characterData.RequestAvatar((a, c) => calls++, "");
        GameData.characterData.RequestAvatar((a, c) => calls++, "wrestler");
        game.Until(() => calls == 1);
        // A second fresh request is answered too; calls still being 1 afterwards shows the first
        // request was answered once and the empty one never.
        GameData.characterData.CleanAvatarData("wrestler");
        bool again = false;
        GameData.characterData.RequestAvatar((a, c) => again = true, "wrestler");
        game.Until(() => again);
        Assert.Equal(1, calls);
    }

    [Fact]
    public void WalkingIntoAnAreaAndPressingTheActionButtonOpensItsViewAndClosingGivesTheLobbyBack()
    {
        using var game = LoggedIn(Ann());
        var player = Object.FindObjectOfType<LobbyCharacterController>().transform;
        var wardrobe = game.Find<View>("UI/Lobby/Views/Wardrobe");
        // Axis 2 at 1 walks the player until the lobby reports the wardrobe area, and setting it
        // back to 0 stops the walk.
        StandIn.SetAxis(2, 1);
        game.Until(() => LobbyUIViews.Instance.currentUISection == UISection.Wardrobe);
        StandIn.SetAxis(2, 0);
        var walked = player.position;
        // Pressing action 7 and holding it for two frames opens the area's view.
        StandIn.Press(7);
        game.Frames(2);
        StandIn.Release(7);
        game.Until(() => wardrobe.isOpened);
        game.Frames(1);
        // While open, the view puts the player on its dummy and the camera at its own position,
        // and hides the quick menu.
        Assert.Equal(wardrobe.playerDummyTransform.position, player.position);
        Assert.Equal(wardrobe.cameraData.position, Camera.main.transform.position);
        Assert.False(Shown("UI/Lobby/QuickMenu"));

        game.Click("UI/Lobby/Views/Wardrobe/Close");
        game.Until(() => !wardrobe.isOpened);
        game.Frames(1);
        // Closing returns the player to where it walked and puts the camera back at the isometric
        // offset from it.
        Assert.Equal(walked, player.position);
        Assert.Equal(player.position + Camera.main.GetComponent<IsometricCamera>().offset, Camera.main.transform.position);
        Assert.True(Shown("UI/Lobby/QuickMenu"));

        // The player is set at the origin for one frame, then at (4, 0, -4), which the lobby must
        // report as the shop's area.
        player.position = Vector3.zero;
        game.Frames(1);
        player.position = new Vector3(4, 0, -4);
        game.Until(() => LobbyUIViews.Instance.currentUISection == UISection.Shop);
        StandIn.Press(7);
        game.Until(() => game.Find<UIView>("UI/Lobby/Views/Shop").isOpened);
    }

    [Fact]
    public void JoiningAMatchShowsTheCountdownThenEntersTheWorldOfANewMatch()
    {
        var ann = Ann();
        using var game = LoggedIn(ann);
        // A 1.5 s lobby wait lets the countdown show and still end well inside Until's 10 s
        // timeout.
        game.server.LobbyWaitMs = 1500;
        LobbyUIViews.Open(UISection.Arena);
        game.Click("UI/Lobby/Views/Arena/TDM");
        game.Until(() => Shown("UI/Wait") && game.Text("UI/Wait/Time") != "");
        Assert.Equal("The match starts in", game.Text("UI/Wait/Desc"));
        game.Until(() => NetworkClientManager.Instance.servers[ServerType.World].connected);
        // A single new match exists, of type TDM, with the account as its only player, and the
        // client's world settings use the server's world port.
        var match = game.server.State.Matches.Values.Single();
        Assert.Equal(("TDM", ann), (match.Type, match.Players.Single()));
        Assert.Equal(game.server.WorldPort, GameData.serverData.worldServerSettings.Port);
    }
}
