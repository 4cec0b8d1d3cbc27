/*
 * Tracks login state and credentials. The credentials persist in PlayerPrefs as Base64-encoded
 * UTF-8 JSON, and the keep-logged-in flag is stored as an int. Initialize hooks the login success
 * and login error events, which write the nick, token and uid and set isLoggedIn.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;

[Serializable]
public class CredentialsDataModel : IInitializable
{
	bool _isLoggedIn;
	CredentialsDTO _credentials;

	public bool isLoggedIn { get { return _isLoggedIn; } private set { _isLoggedIn = value; } }
	public CredentialsDTO credentials
	{
		get
		{
			// Created lazily, so the getter never returns null, even after a null has been
			// assigned.
			if (_credentials == null)
				_credentials = new CredentialsDTO();
			return _credentials;
		}
		set
		{
			_credentials = value;
		}
	}

	public bool keepLoggedIn {
		get
		{
			// A missing key defaults to 1, so keeping the login is on until it is turned off.
			return PlayerPrefs.GetInt(KEEP_ME_LOGGED_IN, 1) == 1 ? true : false;
		}
		set
		{
			PlayerPrefs.SetInt(KEEP_ME_LOGGED_IN, value? 1 : 0);
		}
	}


	public const string KEEP_ME_LOGGED_IN = "KeepMeLoggedIn";
	public const string CREDENTIALS = "Credentials";

	public CredentialsDTO RestoreCredentials()
	{
	
		if (!PlayerPrefs.HasKey(CREDENTIALS))
			return null;

		// Only JSON parsing sits inside the try; Base64 decoding runs before it, and a failed
		// parse leaves creDTO null.
		byte[] data = Convert.FromBase64String(PlayerPrefs.GetString(CREDENTIALS));
		CredentialsDTO creDTO = null;
		try
		{
			creDTO = JsonUtility.FromJson<CredentialsDTO>(Encoding.UTF8.GetString(data));
		}
		catch (Exception e)
		{
			Logger.Log("Restoring Credentials failed: "+e.Message);
			
		}

		Logger.Log(creDTO);
		return creDTO;
	}
	public void RemoveStoredCredentials()
	{
		Logger.Log("RemoveStoredCredentials");
		_credentials = new CredentialsDTO();
		PlayerPrefs.DeleteKey(CREDENTIALS);
		// The in-memory credentials are reset before the stored key is deleted and the controller
		// restores its state.
		CredentialsController.Restore();
	}
	public void SaveCredentials() {
		var cre = new CredentialsDTO();
		credentials.Copy(cre);

		// The token is blanked on cre before serialization, so the stored JSON carries an empty
		// token.
		cre.token = "";
		Logger.Log(cre);
		var json = JsonUtility.ToJson(cre);

		var jsonInBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(json));

		PlayerPrefs.SetString(CREDENTIALS, jsonInBase64);


	}

	public IEnumerator Initialize(ComInitDTO initData)
	{
		ComEventSystem.OnLoginSuccess += (ComLoginDTO data) =>
		{
			credentials.nick = data.nick;

			credentials.token = data.token;
			credentials.uid = data.uid;
			isLoggedIn = true;
		};

		ComEventSystem.OnLoginError += (string data) =>
		{
			isLoggedIn = false;
		};
		yield return true;
	}
}
