/*
 * Adds Game helpers that run host commands and log in, then checks on-screen buttons, the
 * joystick, swipes, the wardrobe's touch panel and settings kept across a restart. LoggedIn seeds
 * an account and waits for the lobby; InDebugScene builds on it and switches scene with a host
 * command.
 */
using AreaUI;
using Talteno.UI;
using UnityEngine;
using Xunit;

public partial class Game
{
    /// <summary>A typed host command, then one frame.</summary>
    public void Do(string line)
    {
        // Run fills wait by reference; Do discards it and always steps exactly one frame so the
        // command takes effect before the next line runs.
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
        Until(() => InLobby);
        return this;
    }

    public Game InDebugScene()
    {
        LoggedIn();
        // Two more frames run after the scene command before the caller looks up the scene's
        // objects.
        Do("scene " + Scenes.DebugScene);
        Frames(2);
        return this;
    }
}

public class InputTests
{
    [Fact]
    public void AnOnScreenButtonFiresItsBoundCallbackAndTheJoystickFollowsTheFinger()
    {
        using var game = new Game().InDebugScene();
        int pressed = 0, released = 0;
        // Counters are bound to the action's press and release, so one down and up on its
        // on-screen button must give (1, 1).
        AwsomeRewiredManager.Instance.Bind(RewiredConsts.Action.ACTIONBUTTON3, null, e => pressed++, e => released++);
        game.Do("down Controls/Action3 1700 150");
        game.Do("up");
        Assert.Equal((1, 1), (pressed, released));

        var joystick = game.Find<AwsomeUIJoystick>("Controls/Joystick");
        game.Do("down Controls/Joystick 300 300");
        game.Do("drag 350 340");
        // The drag is 50 and 40 units from the press point and gives axes 0.5 and 0.4; releasing
        // returns them to zero.
        Assert.Equal(new Vector2(0.5f, 0.4f), joystick.axisValues);
        game.Do("up");
        Assert.Equal(Vector2.zero, joystick.axisValues);
        // The same gesture with a trailing 1 must give the same axes.
        game.Do("down Controls/Joystick 300 300 1");
        game.Do("drag 350 340 1");
        Assert.Equal(new Vector2(0.5f, 0.4f), joystick.axisValues);
    }

    [Fact]
    public void InTheCharacterWindowADragTurnsTheCharacterAndAPinchZooms()
    {
        using var game = new Game().LoggedIn();
        LobbyUIViews.Open(UISection.Wardrobe);
        game.Wait(0.5f);
        const string panel = "UI/Lobby/Views/Wardrobe/Window/TouchPanel";
        game.Do("down " + panel + " 500 500");
        game.Do("drag 700 500");
        game.Do("up");
        game.Do("pinch " + panel + " 100 300");
        game.Frames(3);
        // A 200-unit horizontal drag must turn the character off yaw 0, and the pinch must leave
        // zoomPercent below 1.
        Assert.NotEqual(0, Object.FindObjectOfType<LobbyCharacterController>().transform.eulerAngles.y);
        Assert.True(Object.FindObjectOfType<IsometricCamera>().zoomPercent < 1);
    }

    [Fact]
    public void ATypedPressAndASwipeReachTheirListeners()
    {
        using var game = new Game().InDebugScene();
        int pressed = 0;
        Vector2 swipe = Vector2.zero;
        AwsomeRewiredManager.Instance.Bind(RewiredConsts.Action.ACTIONBUTTON5, null, e => pressed++);
        AwsomeUISwipeDetector.OnSwipe = d => swipe = d;
        // The press names the action and the release gives a number; exactly one press must reach
        // the bound callback.
        game.Do("press ACTIONBUTTON5");
        game.Do("release 12");
        game.Do("down 100 500");
        // A 200-unit drag straight down is reported as the unit direction (0, -1).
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
            GameData.settings.qualitySettings = SettingsDataModel.QualitySettings.High;
            GameData.settings.musicVolume = 0.3f;
            GameData.settings.sfxVolume = 0.7f;
        }
        // The first game changes the settings and is disposed; this one keeps the prefs file and
        // must load and apply them, with High as quality level 2 and the sfx volume on the UI
        // audio source.
        using var again = new Game(keepPrefs: true);
        again.Until(() => GameManager.Inited);
        Assert.Equal(SettingsDataModel.QualitySettings.High, GameData.settings.qualitySettings);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal((0.3f, 0.7f), (GameData.settings.musicVolume, again.Find<AudioSource>("UI/Audio").volume));
    }
}
