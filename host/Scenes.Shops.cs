// The lobby's shop view: the sets shop and the tokens shop under their ShopWindow, with tabs
// (ShopOpener) to switch between them. Item templates sit under each window's Content and are
// hidden by the window on its first opening.
using AreaUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    static partial void BuildShopViews(Transform views)
    {
        var view = NewView<UIView>("Shop", views, UISection.Shop);
        // One ShopOpener tab per category, named and labelled with the enum value's name, sits
        // beside the window rather than inside it.
        foreach (var c in new[] { ShopCategories.Sets, ShopCategories.Tokens })
        {
            var tab = Ui(c.ToString(), view.transform, typeof(Image)).AddComponent<ShopOpener>();
            tab.openCategory = c;
            Text("Label", tab.transform, c.ToString());
        }
        var window = Ui("Window", view.transform).AddComponent<ShopWindow>();

        var sets = Ui("Sets", window.transform).AddComponent<winShopSets>();
        // The counter is added to the TimeLeft text's GameObject, and its Counter is that same
        // text, fetched back with GetComponent.
        sets.TimeLeft = Text("TimeLeft", sets.transform).gameObject.AddComponent<TimeLeftCounter>();
        sets.TimeLeft.Counter = sets.TimeLeft.GetComponent<TextMeshProUGUI>();
        sets.Content = Ui("Content", sets.transform).transform;
        var set = ShopItem<SetShopButton>(sets.Content);
        // UnAvailableToHide is the price text, which is paired here with the "Not available"
        // label.
        set.UnAvailable = Text("UnAvailable", set.transform, "Not available").transform;
        set.UnAvailableToHide = set.Price.transform;
        set.Content = Ui("Colours", set.transform).transform;
        // The colour swatch template is an Image under the set item's own Colours container, so
        // each set item carries its own template.
        set.ItemPrefab = Ui("Colour", set.Content, typeof(Image)).GetComponent<Image>();
        sets.ItemPrefab = set;
        // Loading is added by hand here, because these windows are not built through Window<T>.
        sets.Loading = Text("Loading", sets.transform, "Loading...").transform;
        window.setsWindow = sets;

        var tokens = Ui("Tokens", window.transform).AddComponent<winShopTokens>();
        tokens.Content = Ui("Content", tokens.transform).transform;
        tokens.TokensItemPrefab = ShopItem<ShopButton>(tokens.Content);
        tokens.Loading = Text("Loading", tokens.transform, "Loading...").transform;
        window.tokensWindow = tokens;
    }

    /// <summary>An item template: name, price, icon.</summary>
    static T ShopItem<T>(Transform content) where T : ShopButton
    {
        // Name, Price and Icon are ShopButton fields, so the same template code serves both plain
        // and set items.
        var item = Ui("Item", content, typeof(Image)).AddComponent<T>();
        item.Name = Text("Name", item.transform);
        item.Price = Text("Price", item.transform);
        item.Icon = Ui("Icon", item.transform, typeof(Image)).GetComponent<Image>();
        return item;
    }
}
