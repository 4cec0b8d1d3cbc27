// Stand-in for the game's server: its in-memory data (countries, languages, texts, asset bundles).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public class CountryRow
{
    public int Id;
    public string Symbol, Name, OfficialName;

    public CountryRow(int id, string symbol, string name, string officialName)
    {
        Id = id; Symbol = symbol; Name = name; OfficialName = officialName;
    }

    /// <summary>The row as the client's ComInitDTO reads it.</summary>
    public Hashtable ToHashtable()
    {
        return new Hashtable { { "id", Id }, { "Symbol", Symbol }, { "Nazwa", Name }, { "NazwaOficjalna", OfficialName } };
    }
}

public partial class ServerState
{
    public List<CountryRow> Countries = new List<CountryRow>
    {
        new CountryRow(1, "PL", "Poland", "Republic of Poland"),
        new CountryRow(2, "GB", "United Kingdom", "United Kingdom of Great Britain and Northern Ireland"),
        new CountryRow(3, "US", "United States", "United States of America"),
        new CountryRow(4, "DE", "Germany", "Federal Republic of Germany"),
        new CountryRow(5, "FR", "France", "French Republic")
    };

    /// <summary>Languages of the game, each named by its country (the id is the country's).</summary>
    public List<CountryRow> Languages = new List<CountryRow>
    {
        new CountryRow(2, "GB", "English", "English"),
        new CountryRow(1, "PL", "Polish", "Polski"),
        new CountryRow(4, "DE", "German", "Deutsch")
    };

    /// <summary>Translations served at /lng: key -> English text.</summary>
    public Dictionary<string, string> Texts = new Dictionary<string, string>
    {
        { "ErrorPasswordsDoesNotMatch", "Passwords do not match" },
        { "DoYouWantToLogout", "Do you want to log out?" },
        { "YouDontHaveEnoughTokens", "You don't have enough tokens. Buy some?" },
        { "YouDontHaveEnoughCash", "You don't have enough cash" },
        { "NoInternetConnectionCheckConnectionAndTryAgain", "No connection to the server. Check your connection and try again." },
        { "AreYouSureToLeaveArena", "Are you sure you want to leave the arena?" },
        { "DoYouWantToBuyThisSkin", "Do you want to buy this skin?" },
        { "ShopDoYouWantToBuyThisSet", "Do you want to buy this set?" },
        { "ShopError", "The shop is not available" },
        { "ShopItemBuyedOK", "{ItemName} bought" },
        { "ShopItemBuyedError", "{ItemName} could not be bought" },
        { "RankingGlobal", "Global" },
        { "RankingLocal", "Local" },
        { "Place", "Place" }
    };

    /// <summary>Asset bundles served under /AssetBundles/: name -> content.</summary>
    public Dictionary<string, byte[]> Bundles = new[] { "characters", "effects", "maps" }
        .ToDictionary(n => n, n => Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("AssetBundle " + n + "\n", 2048))));
}

/// <summary>A match: the world the lobby sends players into (Lobby.cs), played on the world side (World*.cs).</summary>
public partial class Match
{
    public int Id;
    public string Map, Type;
    public List<Account> Players = new List<Account>();
}

public partial class ServerState
{
    public Dictionary<int, Match> Matches = new Dictionary<int, Match>();
}
