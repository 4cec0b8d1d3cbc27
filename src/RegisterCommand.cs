/*
 * Packs registration data as nick, email, password and country ID, in that order.
 */
using UnityEngine;
using System.Collections;

public class RegisterCommand : INetworkCommand
{
    private ArrayList _registerArrayList;

    public RegisterCommand(CredentialsDTO credentials, CountryDTO countryDTO)
    {
        _registerArrayList = new ArrayList(4);
        _registerArrayList.Add("");
        _registerArrayList.Add("");
        _registerArrayList.Add("");
        // The country slot keeps 0 when no country is given.
        _registerArrayList.Add(0);

        _registerArrayList[0] = credentials.nick;
        _registerArrayList[1] = credentials.email;
        _registerArrayList[2] = credentials.pass;

        // With no country chosen, the default 0 is sent.
        if(countryDTO != null)
        {
            _registerArrayList[3] = countryDTO.id;
        }
    }

    #region INetworkCommand
    public NetworkCommandType commandType => NetworkCommandType.Register;

    public ArrayList ToArrayList()
    {
        return _registerArrayList;
    }
    #endregion
}
