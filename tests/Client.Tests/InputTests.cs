using AreaUI;
using Talteno.UI;
using UnityEngine;
using Xunit;

public partial class Game
{
    /// <summary>A typed host command, then one frame.</summary>
    public void Do(string line)
    {
        float wait = 0;
        new Commands().Run(line, ref wait);
        Frames(1);
    }

    public Game LoggedIn()
    {
        const string login = "Popups/LoginPopup/Credentials/LoginWindow/";
        server.State.Accounts["hi@x.io"] = new Account { Email = "hi@x.io", Pass = "pw", Nick = "Hi" };
        Until(() => GameManager.Inited);
        Type(login + "Email", "hi@x.io");
        Type(login + "Password", "pw");
        Click(login + "LoginButton");
        Until(() => LobbyUIViews.Instance.active);
        return this;
    }

    public Game InDebugScene()
    {
        LoggedIn();
        Click("UI/Lobby/TopBar/Settings");
        Click("UI/Lobby/Views/Settings/DebugTools");
        Frames(2);
        return this;
    }
}

public class InputTests
{
    [Fact]
    public void AnOnScreenButtonFiresItsBoundCallbackAndTheJoystickMovesTheCharacter()
    {
        using var game = new Game().InDebugScene();
        int pressed = 0, released = 0;
        AwsomeRewiredManager.Instance.Bind(RewiredConsts.Action.ACTIONBUTTON3, null, e => pressed++, e => released++);
        game.Do("down Controls/Action3 1700 150");
        game.Do("up");
        Assert.Equal((1, 1), (pressed, released));

        var character = game.Find("World/DebugCharacter").transform;
        game.Do("down Controls/Joystick 300 300");
        game.Do("drag 350 340");
        game.Frames(10);
        Assert.Equal(new Vector2(0.5f, 0.4f), AwsomeRewiredManager.Instance.moveAxis);
        game.Do("up");
        Assert.Equal(Vector2.zero, AwsomeRewiredManager.Instance.moveAxis);
        Assert.True(character.position.magnitude > 0.5f);
    }

    [Fact]
    public void ATypedPressAndASwipeReachTheirListeners()
    {
        using var game = new Game().InDebugScene();
        int pressed = 0;
        Vector2 swipe = Vector2.zero;
        AwsomeRewiredManager.Instance.Bind(RewiredConsts.Action.ACTIONBUTTON5, null, e => pressed++);
        AwsomeUISwipeDetector.OnSwipe = d => swipe = d;
        game.Do("press ACTIONBUTTON5");
        game.Do("release 12");
        game.Do("down 100 500");
        game.Do("drag 100 300");
        game.Do("up");
        Assert.Equal(1, pressed);
        Assert.Equal(new Vector2(0, -1), swipe);
    }

    [Fact]
    public void QualityAndVolumesAreKeptAfterARestartAndApplied()
    {
        using (var game = new Game().LoggedIn())
        {
            game.Click("UI/Lobby/TopBar/Settings");
            game.Click("UI/Lobby/Views/Settings/Quality/High");
            game.Type("UI/Lobby/Views/Settings/Music", "0.3");
            game.Type("UI/Lobby/Views/Settings/Effects", "0.7");
        }
        using var again = new Game(keepPrefs: true);
        again.Until(() => GameManager.Inited);
        Assert.Equal(SettingsDataModel.QualitySettings.High, GameData.settings.qualitySettings);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal((0.3f, 0.7f), (GameData.settings.musicVolume, again.Find<AudioSource>("UI/Audio").volume));
    }

    [Fact]
    public void AYesNoPopupAnsweredNoStaysAndYesLogsOutWithTheFaderBehind()
    {
        using var game = new Game().LoggedIn();
        var (info, login) = (PopupManager.Instance.GetPopup<InfoPopup>(), PopupManager.Instance.GetPopup<LoginPopup>());
        game.Click("UI/Lobby/TopBar/Logout");
        Assert.True(info.isOpened && game.Find<Fader>("Popups/Fader").isOpened);
        game.Frames(30);
        game.Click("Popups/InfoPopup/No");
        game.Frames(30);
        Assert.False(info.isOpened || login.isOpened);
        game.Click("UI/Lobby/TopBar/Logout");
        game.Frames(30);
        game.Click("Popups/InfoPopup/Yes");
        game.Until(() => login.isOpened);
    }
}
