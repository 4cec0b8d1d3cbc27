/*
 * Sends the credentials' uid and token to enter the world.
 */
using System.Collections;

public class WorldEnterCommand : INetworkCommand
{
    private CredentialsDTO _worldEnterCredentials;
    public CredentialsDTO worldEnterCredentials { get => _worldEnterCredentials; set => _worldEnterCredentials = value; }

    public WorldEnterCommand(CredentialsDTO credentials)
    {
        worldEnterCredentials = credentials;
    }
    #region INetworkCommand
    public NetworkCommandType commandType => NetworkCommandType.WorldEnter;

    /// <summary>
    /// Builds a new list on each call from the current credentials, so replacing
    /// worldEnterCredentials changes the next payload.
    /// </summary>
    public ArrayList ToArrayList()
    {
        ArrayList arrayList = new ArrayList();
        arrayList.Add(worldEnterCredentials.uid);
        arrayList.Add(worldEnterCredentials.token);
        return arrayList;
    }
    #endregion
}
