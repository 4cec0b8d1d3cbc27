// The lobby: its UI (LobbyUIViews with the views of each section, the currency, log out, the match
// countdown) kept across scenes, and the lobby's own scene objects: the camera, the player and
// one area volume per section, which the player walks into to open that section's view.
using System.Linq;
using AreaUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using static Build;

public static partial class Scenes
{
    // The lobby's views, each built by the part of the game it belongs to.
    static partial void BuildShopViews(Transform views);
    static partial void BuildProfileViews(Transform views);
    static partial void BuildSettings(Transform views);

    /// <summary>The lobby UI under the root "UI" (LobbyUIViews keeps its parent across scenes).</summary>
    static GameObject BuildLobbyUI()
    {
        var sounds = Resources.Load<SoundLibrary>("SOLibs/SoundLibrary");
        sounds.soundDatas = System.Enum.GetValues<SoundLibraryKey>().Select(k => new SoundClipData(k) { audio = Resources.Load<AudioClip>("Sounds/" + k) }).ToArray();

        var ui = Root("UI");
        var lobby = Ui("Lobby", ui.transform);
        lobby.SetActive(false);
        ui.AddComponent<LobbyUI>().content = lobby;

        var top = Ui("TopBar", lobby.transform);
        Currency("Cash", top.transform, global::Currency.Cash);
        Currency("Tokens", top.transform, global::Currency.Token);
        Button("Logout", top.transform, "Log out").gameObject.AddComponent<LogoutButton>();

        var views = Ui("Views", lobby.transform, typeof(Canvas), typeof(GraphicRaycaster), typeof(CanvasGroup));
        BuildShopViews(views.transform);
        BuildProfileViews(views.transform);
        BuildSettings(views.transform);
        BuildWardrobe(views.transform);
        var arena = NewView<UIView>("Arena", views.transform, UISection.Arena);
        foreach (var type in new[] { ComWorldEnterDTO.MatchType.DM, ComWorldEnterDTO.MatchType.TDM })
        {
            var join = Ui(type.ToString(), arena.transform, typeof(Image), typeof(JoinMatchButton)).GetComponent<JoinMatchButton>();
            join.matchType = type;
            Text("Label", join.transform, "Join " + type);
        }

        var wait = Ui("Wait", ui.transform).AddComponent<uiWait>();
        wait.Desc = Text("Desc", wait.transform);
        wait.Time = Text("Time", wait.transform);

        var quick = Ui("QuickMenu", lobby.transform).AddComponent<QuickAreaUI>();
        Ui("Shop", quick.transform, typeof(Image)).AddComponent<ShopOpener>().openCategory = ShopCategories.Tokens;
        var lobbyViews = views.AddComponent<LobbyUIViews>();
        lobbyViews.openViewSound = SoundLibraryKey.OpenView;
        Set(lobbyViews, "m_quickMenu", quick);

        BuildLobbyScene();
        return ui;
    }

    static void Currency(string name, Transform parent, Currency currency)
    {
        var text = Text(name, parent);
        Set(Set(text.gameObject.AddComponent<CurrencyComponent>(), "currency", currency), "quantityText", text);
    }

    static T NewView<T>(string name, Transform parent, UISection section) where T : UIView
    {
        var view = Ui(name, parent).AddComponent<T>();
        view.section = section;
        view.closeButton = Button("Close", view.transform, "Close");
        return view;
    }

    /// <summary>The character window: models, stats and skills, skins, variations, buy and select.</summary>
    static void BuildWardrobe(Transform views)
    {
        var view = NewView<View>("Wardrobe", views, UISection.Wardrobe);
        view.useCustomCameraPositionAndRotation = true;
        view.cameraData = new CameraData { position = WardrobeSpot + new Vector3(0, 1.5f, 4), rotation = new Vector3(10, 180, 0) };
        var window = Ui("Window", view.transform).AddComponent<CharacterChooseWindow>();
        window.selectedSound = SoundLibraryKey.CharacterSelected;
        Set(window, "TouchPanel", Ui("TouchPanel", window.transform).AddComponent<AwsomeTouchPanel>());
        Button("PreviousModel", window.transform, "<").onClick.AddListener(window.PreviousModelIndex);
        Set(window, "CharacterName", Text("ModelName", window.transform));
        Button("NextModel", window.transform, ">").onClick.AddListener(window.NextModelIndex);

        var stats = Ui("Stats", window.transform).AddComponent<UIStats>();
        stats.icon = Ui("Icon", stats.transform, typeof(Image)).GetComponent<Image>();
        foreach (Stat stat in System.Enum.GetValues<Stat>())
            stats.values[(int)stat] = Text(stat.ToString(), stats.transform);
        var skills = Ui("Skills", window.transform).AddComponent<uiSkills>();
        skills.SkillAA = Skill("SkillAA", skills.transform);
        skills.Skill1 = Skill("Skill1", skills.transform);
        skills.Skill2 = Skill("Skill2", skills.transform);
        skills.Skill3 = Skill("Skill3", skills.transform);
        var info = Ui("SkillInfo", window.transform).AddComponent<WindowInfo>();
        info.Window = Ui("Window", info.transform);
        info.Icon = Ui("Icon", info.Window.transform, typeof(Image)).GetComponent<Image>();
        (info.Name, info.Desc) = (Text("Name", info.Window.transform), Text("Desc", info.Window.transform));
        info.Window.SetActive(false);

        var skins = Ui("Skins", window.transform);
        var skinScroll = skins.AddComponent<CharacterScrollView>();
        Set(skinScroll, "m_scrollPositionController", skins.AddComponent<ScrollPositionController>());
        var cell = Ui("Skin", skins.transform, typeof(Image), typeof(Button), typeof(Animator)).AddComponent<CharacterElementCell>();
        Set(Set(Set(cell, "animator", cell.GetComponent<Animator>()), "button", cell.GetComponent<Button>()), "image", cell.GetComponent<Image>());
        Set(Set(cell, "frame", Ui("Frame", cell.transform, typeof(Image)).GetComponent<Image>()), "blocker", Ui("Blocker", cell.transform));
        Set(Set(skinScroll, "cellBase", cell.gameObject), "cellContainer", Ui("Cells", skins.transform).transform);
        Button("PreviousSkin", skins.transform, "<").onClick.AddListener(skinScroll.Previous);
        Button("NextSkin", skins.transform, ">").onClick.AddListener(skinScroll.Next);
        Set(window, "OutfitName", Text("SkinName", window.transform));

        var variations = Ui("Variations", window.transform, typeof(GridScrollRect));
        variations.GetComponent<GridScrollRect>().content = Ui("Content", variations.transform).GetComponent<RectTransform>();
        var variation = Prefab("Variation", null, typeof(Image)).AddComponent<CharacterRegularCell>();
        Set(Set(variation, "m_image", variation.GetComponent<Image>()), "m_frame", Ui("Frame", variation.transform, typeof(Image)).GetComponent<Image>());
        Set(variation, "m_blocker", Text("Locked", variation.transform, "Locked").gameObject);
        Set(window, "m_variationScrollView", Set(variations.AddComponent<VariationRegularScroll>(), "cellPrefab", variation));
        Set(window, "m_skinScrollView", skinScroll);

        var buy = Ui("Buy", window.transform).AddComponent<BuyButton>();
        buy.cashButton = Button("Cash", buy.transform);
        buy.cashQuantity = Text("Price", buy.cashButton.transform);
        buy.tokenButton = Button("Tokens", buy.transform);
        buy.tokenQuantity = Text("Price", buy.tokenButton.transform);
        Set(window, "buyButton", buy);
        Set(window, "selectButton", Button("Select", window.transform, "Select"));
    }

    static uiSkillButton Skill(string name, Transform parent)
    {
        var skill = Ui(name, parent, typeof(Image)).AddComponent<uiSkillButton>();
        return Set(skill, "Icon", skill.GetComponent<Image>());
    }

    static readonly Vector3 WardrobeSpot = new Vector3(4, 0, 4);

    public const string Lobby = "Lobby";

    /// <summary>The lobby's scene alone, loaded when the player comes back from a match (called from Register()).</summary>
    public static void RegisterLobby() => UnityEngine.SceneManagement.SceneManager.RegisterScene(Lobby, BuildLobbyScene);

    /// <summary>
    /// The lobby's scene objects, live before the UI so LobbyUIViews finds them when it starts. The
    /// camera looks along +x+z, so the stick's up, right, left and down lead to the wardrobe, the
    /// shop, the profile and the arena.
    /// </summary>
    static void BuildLobbyScene()
    {
        var scene = Obj("LobbyScene", null);
        Obj("Camera", scene.transform, typeof(Camera), typeof(IsometricCamera));
        Obj("Player", scene.transform, typeof(LobbyCharacterController), typeof(Movement), typeof(CharacterController));
        var areas = new[] { (UISection.Wardrobe, WardrobeSpot), (UISection.Shop, new Vector3(4, 0, -4)),
            (UISection.Profile, new Vector3(-4, 0, 4)), (UISection.Arena, new Vector3(-4, 0, -4)) };
        foreach (var (section, at) in areas)
        {
            var area = Obj(section + "Area", scene.transform, typeof(BoxCollider));
            area.transform.position = at;
            var box = area.GetComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(3, 2, 3);
            var volume = area.AddComponent<AreaUIVolume>();
            volume.uiSection = section;
            volume.PlayerPosition = Obj("Spot", area.transform).transform;
        }
    }
}
