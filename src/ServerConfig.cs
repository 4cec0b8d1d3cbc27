/*
* Klasa służy do trzymania danych serwera ( umożliwia przełączanie serwerów podczas uruchamiania build'a )
* Dostarcza zmienne URL do odpytywania serwera.
* 
* 
*/

using UnityEngine;
using System.Collections;
using Werewolf.StatusIndicators.Components;

public class ServerConfig : MonoBehaviour
{
    public static string UrlAssetBundles
    {
        get { return @get().UrlAssetBundles; }
    }
    public static string UrlLanguage
    {
        get { return @get().UrlLanguage; }
    }
    public static string UrlConnectionCheck
    {
        get { return @get().UrlConnectionCheck; }
    }

    private static ServerConfig _this;

    [StringInList("MASTER", "LOCAL", "LOCAL MASTER")]
    public string Serv = "MASTER";

    /// <summary>
    /// This is static, so a second Awake, such as a duplicate object, sets the same keys again.
    /// </summary>
    private static Hashtable Config = new Hashtable();


    void Awake()
    {
		DontDestroyOnLoad(gameObject);
        _this = this;

        //PRODUKCJA
        Config["MASTER"] = new ServerSettings();

        //LOKALNY SERWER
        string UrlAssetBundles = "http://192.168.1.100/RageSquad/AssetBundles/";
        string UrlLanguage = "http://192.168.1.100/RageSquad/strona/json/?m=lng";
        string UrlConnectionCheck = "http://192.168.1.100/RageSquad/strona/connectioncheck";
        Config["LOCAL"] = new ServerSettings()
        {
            Host = "192.168.1.100",
            UrlAssetBundles = UrlAssetBundles,
            UrlLanguage = UrlLanguage,
            UrlConnectionCheck = UrlConnectionCheck,
        };
        // Only the host is overridden here. The URLs keep the ServerSettings defaults.
        Config["LOCAL MASTER"] = new ServerSettings()
        {
            Host = "192.168.1.100"
        };


    }


    /// <summary>
    /// Requires Awake to have run. The error only logs, and the returned value is then null.
    /// </summary>
    public static ServerSettings @get()
    {
        if (!Config.ContainsKey(_this.Serv))
        {
            Logger.LogError("BRAK SERVER CONFIGA");
        }
        return (ServerSettings)Config[_this.Serv];
    }

}
