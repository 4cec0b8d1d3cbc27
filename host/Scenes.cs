// The scenes the editor would hold, built in code: each builder creates the GameObjects with the
// game's real components and sets their serialized fields. Roots are built inactive and switched
// on at the end, so every Awake sees the whole scene, as when Unity loads one.
using System.Collections.Generic;
using Talteno.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityToolbag;
using static Build;

public static partial class Scenes
{
    public const string First = "InitScene";

    /// <summary>The on-screen controls and the input manager, kept across scenes.</summary>
    static partial void BuildControls(Transform controls);

    public static void Register()
    {
        SceneManager.RegisterScene(First, BuildInit);
        RegisterWorld();
        RegisterLobby();
        RegisterDebug();
    }

    /// <summary>Builds roots inactive, then activates them together.</summary>
    static void Activate(params GameObject[] roots)
    {
        foreach (var r in roots) r.SetActive(true);
    }

    static GameObject Root(string name, params System.Type[] components)
    {
        var go = Ui(name, null);
        go.SetActive(false);
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// The start scene: the services, the start canvas, the popups with the login and register
    /// windows. GameManager connects and, after Init, opens the login window.
    /// </summary>
    public static void BuildInit()
    {
        var main = Root("Main", typeof(ServerConfig), typeof(Dispatcher), typeof(EventSystem),
            typeof(GameManager), typeof(ContentManager));

        var init = Root("InitCanvas");
        var initContent = Ui("Content", init.transform);
        Text("Title", initContent.transform, "Welcome");
        init.AddComponent<InitCanvas>().content = initContent;

        var popups = Root("Popups");
        Ui("Fader", popups.transform, typeof(Fader));
        BuildInfoPopup(popups.transform);
        var loading = Ui("LoadingPopup", popups.transform).AddComponent<LoadingPopup>();
        loading.assetName = Text("Asset", loading.transform);
        loading.progressBar = Ui("Progress", loading.transform, typeof(UnityEngine.UI.Image)).GetComponent<UnityEngine.UI.Image>();
        BuildCredentials(Ui("LoginPopup", popups.transform, typeof(LoginPopup)).transform);
        popups.AddComponent<PopupManager>();

        var ui = BuildLobbyUI();
        var controls = Root("Controls");
        BuildControls(controls.transform);

        foreach (var root in new[] { init, popups, ui, controls }) Object.DontDestroyOnLoad(root);
        Activate(main, init, popups, ui, controls);
    }

    static void BuildInfoPopup(Transform parent)
    {
        var info = Ui("InfoPopup", parent).AddComponent<InfoPopup>();
        info.message = Text("Message", info.transform);
        info.yes = Button("Yes", info.transform, "Yes");
        info.no = Button("No", info.transform, "No");
        info.ok = Button("OK", info.transform, "OK");
    }

    /// <summary>The login and register windows under their CredentialsController.</summary>
    static void BuildCredentials(Transform parent)
    {
        var credentials = Ui("Credentials", parent);
        var loadingIndicator = Text("Loading", credentials.transform, "Logging in...");

        var login = Ui("LoginWindow", credentials.transform).AddComponent<LoginWindow>();
        login.emailInput = Input("Email", login.transform);
        login.passwordInput = Input("Password", login.transform);
        login.keepLoggedToggle = Toggle("KeepMeLoggedIn", login.transform);
        login.loginButton = Button("LoginButton", login.transform, "Log in");
        login.backButton = Button("RegisterButton", login.transform, "Register");
        login.alarmLogText = Text("Alarm", login.transform);

        var register = Ui("RegisterWindow", credentials.transform).AddComponent<RegisterWindow>();
        register.nickInput = Input("Nick", register.transform);
        register.emailInput = Input("Email", register.transform);
        register.passwordInput = Input("Password", register.transform);
        register.confirmPasswordInput = Input("ConfirmPassword", register.transform);
        var flags = Ui("Flags", register.transform).AddComponent<FixedElementsScrollView>();
        flags.content = flags.transform as RectTransform;
        var flag = Prefab("Flag", null, typeof(UnityEngine.UI.Image), typeof(CountryChooseComponent)).GetComponent<CountryChooseComponent>();
        flag.image = flag.GetComponent<UnityEngine.UI.Image>();
        register.countryComponentPrefab = flag;
        register.registerButton = Button("RegisterButton", register.transform, "Register");
        register.backButton = Button("BackButton", register.transform, "Back");
        register.alarmLogText = Text("Alarm", register.transform);

        Set(credentials.AddComponent<CredentialsController>(), "loadingGameObject", loadingIndicator.gameObject);
    }
}
