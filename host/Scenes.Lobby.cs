// The lobby: its UI (LobbyUIViews with the views of each section, the currency, log out) kept
// across scenes, and the lobby's own scene objects.
using AreaUI;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    // The lobby's views, each built by the part of the game it belongs to.
    static partial void BuildShopViews(Transform views);
    static partial void BuildProfileViews(Transform views);
    static partial void BuildSettingsViews(Transform views);

    /// <summary>The lobby UI under the root "UI" (LobbyUIViews keeps its parent across scenes).</summary>
    static GameObject BuildLobbyUI()
    {
        var ui = Root("UI");
        var lobby = Ui("Lobby", ui.transform, typeof(Canvas), typeof(GraphicRaycaster), typeof(CanvasGroup));

        var top = Ui("TopBar", lobby.transform);
        Currency("Cash", top.transform, global::Currency.Cash);
        Currency("Tokens", top.transform, global::Currency.Token);
        Button("Logout", top.transform, "Log out").gameObject.AddComponent<LogoutButton>();

        var views = Ui("Views", lobby.transform);
        BuildShopViews(views.transform);
        BuildProfileViews(views.transform);
        BuildSettingsViews(views.transform);

        Set(lobby.AddComponent<LobbyUIViews>(), "m_quickMenu", Ui("QuickMenu", lobby.transform).AddComponent<QuickAreaUI>());
        return ui;
    }

    static void Currency(string name, Transform parent, Currency currency)
    {
        var text = Text(name, parent);
        Set(Set(text.gameObject.AddComponent<CurrencyComponent>(), "currency", currency), "quantityText", text);
    }
}
