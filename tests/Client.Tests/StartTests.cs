/*
 * Covers start-up: the login form's own check, the first connection and data load, popup opening
 * with the fader off, recovery when no server answers, and the wire format of the raw client. Most
 * tests create a Game, wait for GameManager.Inited and inspect UI objects by path. The last one
 * runs a GameServer and a uJalveviaClient directly, without a Game.
 */
using System.Collections;
using System.Linq;
using Xunit;

public class StartTests
{
    const string Login = "Popups/LoginPopup/Credentials/LoginWindow/";

    [Fact]
    public void LoginWithEmptyFieldsSaysThePasswordIsEmptyAndSendsNothing()
    {
        using var game = new Game();
        game.Until(() => GameManager.Inited);
        bool requested = false;
        // The handler only sets a flag, so the test can show the empty form never raised a
        // credentials request.
        game.Find<LoginWindow>(Login.TrimEnd('/')).CredentialsRequest += (e, p) => requested = true;
        game.Click(Login + "LoginButton");
        Assert.Equal("Password field is empty", game.Text(Login + "Alarm"));
        Assert.False(requested);
    }

    [Fact]
    public void StartConnectsSendsInitAndFillsTheDataModelsWithTheServersCountries()
    {
        using var game = new Game();
        game.Until(() => GameManager.Inited);
        // The client's countries match the server's by name and in the same order.
        Assert.Equal(game.server.State.Countries.Select(c => c.Name), GameData.countryData.availableCountries.Select(c => c.name));
        Assert.True(game.Find<LoginPopup>("Popups/LoginPopup").isOpened);
    }

    [Fact]
    public void APopupCompletesItsOpeningOnceAndWithoutTheFaderLeavesTheBackgroundUncovered()
    {
        using var game = new Game();
        // The fader is turned off before start-up, so the login popup opens without it.
        Talteno.UI.PopupManager.Instance.useFader = false;
        int opened = 0;
        Talteno.UI.PopupManager.Instance.GetPopup<LoginPopup>().OnOpened += () => opened++;
        game.Until(() => GameManager.Inited);
        game.Wait(0.5f);
        // OnOpened fired exactly once in the half second.
        Assert.Equal(1, opened);
        Assert.False(game.Find<Talteno.UI.Fader>("Popups/Fader").isOpened);
    }

    [Fact]
    public void WithNoServerTheConnectionErrorIsShownAgainUntilOkFindsTheServer()
    {
        // game.server exists but is not started here; it is started by hand further down.
        using var game = new Game(withServer: false);
        game.Until(() => game.Find<Talteno.UI.InfoPopup>("Popups/InfoPopup").isOpened);
        Assert.Equal(GameData.TranslateIT("NoInternetConnectionCheckConnectionAndTryAgain"), game.Text("Popups/InfoPopup/Message"));
        Assert.False(GameManager.Inited);

        game.Click("Popups/InfoPopup/OK");
        game.Wait(1);
        // OK without a server brings the error back: the popup is still active a second later.
        Assert.True(game.Find("Popups/InfoPopup").activeSelf);

        var settings = ServerConfig.get();
        game.server.Start(settings.Port, 0, 0);
        // The language and asset-bundle URLs are pointed at the now running server's HTTP port, so
        // the next OK can finish start-up.
        settings.UrlLanguage = "http://127.0.0.1:" + game.server.HttpPort + "/lng";
        settings.UrlAssetBundles = "http://127.0.0.1:" + game.server.HttpPort + "/AssetBundles/";
        game.Click("Popups/InfoPopup/OK");
        game.Until(() => GameManager.Inited && game.Find<LoginPopup>("Popups/LoginPopup").isOpened);
    }

    [Fact]
    public void EveryValueTypeCrossesTheWireBothWays()
    {
        var server = new GameServer();
        server.Start(0, 0, 0);
        var client = new uJalveviaClient(0);
        try
        {
            client.Connect("127.0.0.1", server.MasterPort);
            SpinUntil(() => client.isConnected);
            // One value of each kind: null, bool, short, an int beyond short's range (70000 >
            // 32767), float, a non-ASCII string, a Hashtable and a nested ArrayList.
            var sent = new object[] { null, true, (short)-3, 70000, 1.5f, "zażółć", new Hashtable { { "k", 1 } }, new ArrayList { new ArrayList { "x" } } };
            client.Send("Ping", sent);
            // The message comes back as Ping; the wait for it fails after 5000 ms.
            Assert.True(client._Queue.TryTake(out GE got, 5000));
            Assert.Equal("Ping", GE.pid2com(got.PID));
            // The six simple values compare by value; the two collections are checked by their
            // content below.
            Assert.Equal(sent.Take(6), got.AL.Cast<object>().Take(6));
            Assert.Equal(1, ((Hashtable)got.AL[6])["k"]);
            Assert.Equal("x", ((ArrayList)((ArrayList)got.AL[7])[0])[0]);
        }
        finally
        {
            // Runs even when an assertion fails, so the client and server do not outlive the test.
            client.Disconnect();
            server.Stop();
        }
    }

    /// <summary>
    /// Fails the test if the condition does not hold within 5000 ms.
    /// </summary>
    static void SpinUntil(System.Func<bool> condition) => Assert.True(System.Threading.SpinWait.SpinUntil(condition, 5000));
}
