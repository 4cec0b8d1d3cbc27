/*
 * Exercises the lobby shop against the test server. InShop logs Sam in with a new account, waits
 * for 50 tokens in the lobby, opens the shop (and the sets tab when asked) and waits for three
 * active items. Items lists the active ShopButtons under a window's Content, Buy clicks one by
 * ItemID, and InfoShows compares the info popup with a translated message. Verifications wraps the
 * server's ShopTokensVerify handler through reflection, so a test sees what the client asked the
 * server to verify while the real handler still runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AreaUI;
using Xunit;

public class ShopTests
{
    const string Login = "Popups/LoginPopup/Credentials/LoginWindow/", Info = "Popups/InfoPopup/";
    const string Sets = "UI/Lobby/Views/Shop/Window/Sets/", Tokens = "UI/Lobby/Views/Shop/Window/Tokens/";

    /// <summary>Logged in (50 tokens), in the shop opened at the category.</summary>
    static Game InShop(ShopCategories category)
    {
        var game = new Game();
        // If logging in fails, the Game is disposed before the exception goes on, because the
        // caller's using never receives it.
        try { LogIn(game, category); } catch { game.Dispose(); throw; }
        return game;
    }

    static void LogIn(Game game, ShopCategories category)
    {
        // No Tokens are set on the account, yet the lobby is expected to show 50.
        game.server.State.Accounts["sam@x.io"] = new Account { Uid = 1, Email = "sam@x.io", Nick = "Sam", Pass = "pw" };
        game.Until(() => GameManager.Inited);
        game.Wait(0.4f);
        game.Type(Login + "Email", "sam@x.io");
        game.Type(Login + "Password", "pw");
        game.Click(Login + "LoginButton");
        // Waits for the token count as well as the lobby, so the shop opens with currency loaded.
        game.Until(() => game.InLobby && GameData.Currency.tokens == 50);
        game.Click("UI/Lobby/QuickMenu/Shop");
        // Only Sets needs a tab click; for Tokens the shop's first view is the one waited on.
        if (category == ShopCategories.Sets) game.Click("UI/Lobby/Views/Shop/Sets");
        game.Until(() => Items(game, category == ShopCategories.Sets ? Sets : Tokens).Length == 3);
    }

    /// <summary>
    /// Only active buttons count, since inactive ones stay in the hierarchy.
    /// </summary>
    static ShopButton[] Items(Game game, string window) => game.Find(window + "Content").GetComponentsInChildren<ShopButton>().Where(b => b.gameObject.activeSelf).ToArray();

    static void Buy(Game game, string window, string id) => Commands.Click(Items(game, window).First(b => b.ItemID == id).gameObject);

    /// <summary>
    /// The expected message is the translated text with {ItemName} replaced by the given name.
    /// </summary>
    static bool InfoShows(Game game, string key, string name = "") =>
        game.Find<Talteno.UI.InfoPopup>(Info.TrimEnd('/')).isOpened && game.Text(Info + "Message") == GameData.TranslateIT(key).Replace("{ItemName}", name);

    /// <summary>Records what the server is asked to verify.</summary>
    static List<ArrayList> Verifications(Game game)
    {
        // _keys maps command names to the server's handlers. It is a private instance field, hence
        // the reflection.
        var keys = (Dictionary<string, Action<Session, ArrayList>>)typeof(GameServer).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game.server);
        var asked = new List<ArrayList>();
        var verify = keys["ShopTokensVerify"];
        // The wrapper records the arguments and then calls the original handler, so the server
        // still answers.
        keys["ShopTokensVerify"] = (s, p) => { asked.Add(p); verify(s, p); };
        return asked;
    }

    [Fact]
    public void TheSetsShopListsTheServersSetsAndCountsTheTimeLeftDown()
    {
        using var game = InShop(ShopCategories.Sets);
        Assert.Equal(new[] { "Street set", "Ring set", "Duo set" }, Items(game, Sets).Select(b => b.getName()));
        Assert.Equal("40<sprite name=\"Token\">", Items(game, Sets)[0].getPrice());
        game.Wait(0.3f);
        string left = game.Text(Sets + "TimeLeft");
        // The time left is hh:mm:ss, optionally led by a day count such as "2d ".
        Assert.Matches(@"^(\dd )?\d\d:\d\d:\d\d$", left);
        game.Wait(1.1f);
        // After a further 1.1 s at least one second has passed, so the text must differ.
        Assert.NotEqual(left, game.Text(Sets + "TimeLeft"));
    }

    [Fact]
    public void BuyingASetTakesItsTokensAndTheAccountOwnsItsLooks()
    {
        using var game = InShop(ShopCategories.Sets);
        Buy(game, Sets, "set_street");
        Assert.Equal("Do you want to buy Street set for 40<sprite name=\"Token\">?", game.Text(Info + "Message"));
        game.Wait(0.4f);
        game.Click(Info + "Yes");
        // 50 - 40 = 10 tokens remain, and the set list is filled again with three items.
        game.Until(() => GameData.Currency.tokens == 10 && Items(game, Sets).Length == 3);
        var account = game.server.State.Accounts["sam@x.io"];
        Assert.Equal(10, account.Tokens);
        // Buying the set adds its looks to the account's owned items.
        Assert.Superset(new HashSet<string> { "gangsta_red_1", "gangsta_red_2" }, account.Owned);
        // The bought set moves to the end of the list and is marked unavailable.
        Assert.Equal("set_street", Items(game, Sets).Last().ItemID);
        Assert.True(Items(game, Sets).Last().UnAvailable.gameObject.activeSelf);
    }

    [Fact]
    public void TooFewTokensForASetShowYouDontHaveEnoughTokensAndItsYesOpensTheTokensShop()
    {
        using var game = InShop(ShopCategories.Sets);
        // set_ring costs more than Sam's 50 tokens, so the not-enough-tokens message comes up.
        Buy(game, Sets, "set_ring");
        Assert.True(InfoShows(game, "YouDontHaveEnoughTokens"));
        game.Wait(0.4f);
        game.Click(Info + "Yes");
        game.Until(() => Items(game, Tokens).Length == 3);
        // Yes only switches to the tokens shop; no tokens are taken.
        Assert.Equal(50, game.server.State.Accounts["sam@x.io"].Tokens);
    }

    [Fact]
    public void TheTokensShopShowsTheServersProductsAndTheUnpaidStoreBuysNothing()
    {
        using var game = InShop(ShopCategories.Tokens);
        // The hook is installed before buying so that any request would be recorded.
        var asked = Verifications(game);
        Assert.Equal(new[] { "100 tokens", "500 tokens", "1 200 tokens" }, Items(game, Tokens).Select(b => b.getName()));
        Buy(game, Tokens, "tokens_100");
        game.Until(() => InfoShows(game, "ShopItemBuyedError", "100 tokens"));
        Assert.Empty(asked);
        Assert.Equal(50, game.server.State.Accounts["sam@x.io"].Tokens);
    }

    [Fact]
    public void APaidPurchaseIsRefusedByTheServersVerificationAndTheErrorIsShown()
    {
        using var game = InShop(ShopCategories.Tokens);
        var asked = Verifications(game);
        // StandInPaidForTests is static, so finally resets it for other tests.
        UnityEngine.Purchasing.UnityPurchasing.StandInPaidForTests = true;
        try
        {
            Buy(game, Tokens, "tokens_500");
            game.Until(() => InfoShows(game, "ShopItemBuyedError", "500 tokens"));
        }
        finally { UnityEngine.Purchasing.UnityPurchasing.StandInPaidForTests = false; }
        // Exactly one request was made, with the product id first. The server refused it, so
        // tokens stay at 50 and the loading indicator is hidden.
        Assert.Equal("tokens_500", Assert.Single(asked)[0]);
        Assert.Equal(50, game.server.State.Accounts["sam@x.io"].Tokens);
        Assert.False(game.Find<winShopTokens>(Tokens.TrimEnd('/')).Loading.gameObject.activeSelf);
    }
}
