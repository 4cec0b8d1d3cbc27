/*
 * Reads the world id, the map name, the match type text, and the server host and port, keeping one
 * ServerSettings instance across updates.
 */
using System.Collections;
using Talteno.Extensions;
using UnityEngine;

public class ComWorldEnterDTO : IComDTO
{
    public string worldID;
    public string mapName;
    public MatchType matchType;
    public ServerSettings serverSettings;

    public enum MatchType
    {
        Undefined,
        TDM,
        DM,
        TRN
    }

    public void Update(ArrayList arrayList)
    {
        worldID = (string)arrayList[0];
        mapName = (string)arrayList[1];

        // The instance is created on the first Update only, so later updates overwrite Host and
        // Port on the same object; ToString needs this to have run.
        if (serverSettings == null)
        {
            serverSettings = new ServerSettings();
        }
        matchType = EnumExtensions.FromString<MatchType>((string)arrayList[2]);
        serverSettings.Host = (string)arrayList[3];
        serverSettings.Port = (int)arrayList[4];
    }

    public override string ToString()
    {
        return "worldID: " + worldID + " | mapName: " + mapName + " | serverSettings: " + serverSettings.ToString();
    }
}
