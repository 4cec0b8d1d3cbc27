/*
 * Drives a fresh game's login popup through register, login, remember-me and logout, checking both
 * the on-screen fields and the in-process server's account table. Each test seeds server accounts
 * by email, types into fields and clicks by path, then polls with Until, because the server
 * answers while frames run.
 */
using Xunit;

public class AccountTests
{
    /// <summary>
    /// Paths are joined onto these prefixes, so each keeps its trailing slash; the logout test
    /// trims it to find the login window itself.
    /// </summary>
    const string Login = "Popups/LoginPopup/Credentials/LoginWindow/";
    const string Register = "Popups/LoginPopup/Credentials/RegisterWindow/";

    /// <summary>
    /// Waits for GameManager.Inited, then runs 0.4 s of frames (24 frames, each with a real-time
    /// sleep) before the test touches the UI.
    /// </summary>
    static Game Started(bool keepPrefs = false)
    {
        var game = new Game(keepPrefs: keepPrefs);
        game.Until(() => GameManager.Inited);
        game.Wait(0.4f);
        return game;
    }

    static void FillRegister(Game game, string nick, string email, string pass, string confirm)
    {
        // The register window is reached from the login window's button, and the 0.4 s wait lets
        // it come up before its fields are typed into.
        game.Click(Login + "RegisterButton");
        game.Wait(0.4f);
        game.Type(Register + "Nick", nick);
        game.Type(Register + "Email", email);
        game.Type(Register + "Password", pass);
        game.Type(Register + "ConfirmPassword", confirm);
    }

    static void LogIn(Game game, string email, string pass)
    {
        game.Type(Login + "Email", email);
        game.Type(Login + "Password", pass);
        game.Click(Login + "LoginButton");
    }

    [Fact]
    public void RegisterChecksThePasswordsThenStoresTheAccountAndFillsTheLoginWindow()
    {
        using var game = Started();
        FillRegister(game, "Ann#ie 1", "ann@x.io", "secret", "other");
        game.Click(Register + "RegisterButton");
        // The password mismatch is caught before any account reaches the server's table.
        Assert.Equal("Passwords do not match", game.Text(Register + "Alarm"));
        Assert.Empty(game.server.State.Accounts);

        game.Type(Register + "ConfirmPassword", "secret");
        game.Click(Register + "Flags/GermanyDE");
        game.Click(Register + "RegisterButton");
        // Registration counts as done once the credentials controller has switched back to its
        // login state.
        game.Until(() => game.Find<CredentialsController>("Popups/LoginPopup/Credentials").state == CredentialsController.LoginState.Login);
        var account = game.server.State.Accounts["ann@x.io"];
        // The '#' typed in the nick is gone from the stored nick, and the clicked flag is stored
        // as country 4.
        Assert.Equal(("Annie 1", "secret", 4), (account.Nick, account.Pass, account.Country));
        Assert.Equal("ann@x.io", game.Find<TMPro.TMP_InputField>(Login + "Email").text);
        Assert.Equal("secret", game.Find<TMPro.TMP_InputField>(Login + "Password").text);
    }

    [Theory]
    [InlineData("Bob", "ann@x.io", "This email is already registered")]
    [InlineData("", "new@x.io", "Fill in the nick, the email and the password")]
    public void RegisterShowsTheServersRefusal(string nick, string email, string message)
    {
        using var game = Started();
        // One account already holds this email, so the first case is a duplicate email and the
        // second an empty nick; in both the table keeps its single entry.
        game.server.State.Accounts["ann@x.io"] = new Account { Email = "ann@x.io" };
        FillRegister(game, nick, email, "pw", "pw");
        game.Click(Register + "RegisterButton");
        game.Until(() => game.Text(Register + "Alarm") == message);
        Assert.Single(game.server.State.Accounts);
    }

    [Fact]
    public void LoginOpensTheLobbyWithTheAccountsCurrency()
    {
        using var game = Started();
        game.server.State.Accounts["ann@x.io"] = new Account { Uid = 7, Email = "ann@x.io", Nick = "Ann", Pass = "pw", Cash = 1200 };
        LogIn(game, "ann@x.io", "pw");
        // Cash 1200 is shown with a space as thousands separator; the tokens show 50 although this
        // account sets none.
        game.Until(() => game.Text("UI/Lobby/TopBar/Cash") == "1 200");
        Assert.Equal("50", game.Text("UI/Lobby/TopBar/Tokens"));
        Assert.Equal((7, "Ann"), (GameData.credentialsData.credentials.uid, GameData.credentialsData.credentials.nick));
        Assert.Equal(ServerState.StarterAvatar, GameData.characterData.selectedCharacter.id);
        Assert.True(game.InLobby);
        Assert.False(game.Find<LoginPopup>("Popups/LoginPopup").isOpened);
    }

    [Fact]
    public void LoginWithAWrongPasswordShowsTheServersError()
    {
        using var game = Started();
        game.server.State.Accounts["ann@x.io"] = new Account { Email = "ann@x.io", Pass = "pw" };
        LogIn(game, "ann@x.io", "nope");
        game.Until(() => game.Text(Login + "Alarm") == "Wrong email or password");
        Assert.False(game.InLobby);
    }

    [Fact]
    public void KeepMeLoggedInFillsTheFieldsAfterARestartOnlyWhenOn()
    {
        // No account is seeded here: the test needs only what this login attempt leaves in the
        // prefs file.
        using (var game = Started())
            LogIn(game, "ann@x.io", "pw");
        using (var game = Started(keepPrefs: true))
        {
            // This restart keeps the prefs file, so the password typed in the first run comes
            // back; clicking the toggle then turns it off.
            Assert.Equal("pw", game.Find<TMPro.TMP_InputField>(Login + "Password").text);
            game.Click(Login + "KeepMeLoggedIn");
        }
        using (var game = Started(keepPrefs: true))
        {
            // With the toggle off before this restart, the fields stay empty.
            Assert.Equal("", game.Find<TMPro.TMP_InputField>(Login + "Email").text);
            Assert.False(game.Find<UnityEngine.UI.Toggle>(Login + "KeepMeLoggedIn").isOn);
        }
    }

    [Fact]
    public void LogoutAsksThenShowsTheLoginWindowInsteadOfTheLobby()
    {
        using var game = Started();
        game.server.State.Accounts["ann@x.io"] = new Account { Email = "ann@x.io", Pass = "pw" };
        LogIn(game, "ann@x.io", "pw");
        game.Until(() => game.InLobby);
        game.Click("UI/Lobby/TopBar/Logout");
        // Logout first fades in a confirmation; No leaves the lobby up, while Yes clears
        // GameManager.Inited and shows the login window.
        Assert.True(game.Find<Talteno.UI.Fader>("Popups/Fader").isOpened);
        game.Wait(0.4f);
        game.Click("Popups/InfoPopup/No");
        game.Wait(0.4f);
        Assert.True(game.InLobby);
        game.Click("UI/Lobby/TopBar/Logout");
        game.Wait(0.4f);
        game.Click("Popups/InfoPopup/Yes");
        Assert.False(GameManager.Inited);
        Assert.False(game.InLobby);
        Assert.True(game.Find<LoginWindow>(Login.TrimEnd('/')).isOpened);
    }
}
