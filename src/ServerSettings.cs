/// <summary>
/// Where a game server and its web side are; the defaults point at the server stand-in on this machine.
/// </summary>
public class ServerSettings
{
    public string Host = "127.0.0.1";
    public int Port = 7700;
    public string UrlAssetBundles = "http://127.0.0.1:7780/AssetBundles/";
    public string UrlLanguage = "http://127.0.0.1:7780/lng";
    public string UrlConnectionCheck = "http://127.0.0.1:7780/connectioncheck";

    public override string ToString()
    {
        return Host + ":" + Port;
    }
}
