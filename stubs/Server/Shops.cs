// Stand-in for the game's server: the shops. The sets shop sells sets of avatar looks for tokens
// (a weekly offer); the tokens shop lists the store's products; a store receipt can't be checked
// here, so every verification is refused.
using System;
using System.Collections;
using System.Linq;

public class ShopSet
{
    public string Id;
    public int Price;
    /// <summary>Looks ("model_skin_variation") the set gives.</summary>
    public string[] Looks;

    public ShopSet(string id, int price, params string[] looks) { Id = id; Price = price; Looks = looks; }

    /// <summary>The skins of its looks, shown as the set's colours.</summary>
    public ArrayList Colours => new ArrayList(Looks.Select(l => l.Split('_')[1]).Distinct().ToArray());
}

public partial class ServerState
{
    public ShopSet[] Sets =
    {
        new ShopSet("set_street", 40, "gangsta_red_1", "gangsta_red_2"),
        new ShopSet("set_ring", 80, "wrestler_blue_1", "wrestler_blue_2"),
        new ShopSet("set_duo", 150, "gangsta_black_2", "wrestler_red_1")
    };

    /// <summary>Store products: [product id, tokens, product type (0 consumable)].</summary>
    public object[][] TokenProducts =
    {
        new object[] { "tokens_100", 100, 0 },
        new object[] { "tokens_500", 500, 0 },
        new object[] { "tokens_1200", 1200, 0 }
    };
}

public partial class GameServer
{
    partial void AddShopKeys()
    {
        _keys["ShopSets"] = ShopSets;
        _keys["ShopTokens"] = (s, p) => s.Send("ShopTokens", State.TokenProducts.Select(r => (object)new ArrayList(r)).ToArray());
        _keys["ShopTokensVerify"] = (s, p) => s.Send("ShopTokensVerify", p[0], false);
        State.Texts["ShopDoYouWantToBuyThisSet"] = "Do you want to buy {Name} for {Price}?";
        State.Texts["ShopItem_set_street"] = "Street set";
        State.Texts["ShopItem_set_ring"] = "Ring set";
        State.Texts["ShopItem_set_duo"] = "Duo set";
        foreach (var r in State.TokenProducts) State.Texts["ShopItem_" + r[0]] = "{v1} tokens";
    }

    /// <summary>
    /// ShopSets [] -> [seconds to Monday, [id, price, colours]...]: a set the account owns whole
    /// has price 0 and comes after the ones on offer. ShopSets [id] buys it when the tokens do,
    /// pushes Currency, and answers the list again.
    /// </summary>
    void ShopSets(Session s, ArrayList p)
    {
        var a = s.Account;
        var set = p.Count > 0 ? State.Sets.FirstOrDefault(x => x.Id == (string)p[0]) : null;
        if (set != null && !set.Looks.All(a.Owned.Contains) && a.Tokens >= set.Price)
        {
            a.Tokens -= set.Price;
            a.Owned.UnionWith(set.Looks);
            SendCurrency(s);
        }
        var now = DateTime.Now;
        int days = (8 - (int)now.DayOfWeek) % 7;
        var rows = new ArrayList { (int)(now.Date.AddDays(days == 0 ? 7 : days) - now).TotalSeconds };
        foreach (var x in State.Sets.OrderBy(x => x.Looks.All(a.Owned.Contains)))
            rows.Add(new ArrayList { x.Id, x.Looks.All(a.Owned.Contains) ? 0 : x.Price, x.Colours });
        s.Send("ShopSets", rows.ToArray());
    }
}
