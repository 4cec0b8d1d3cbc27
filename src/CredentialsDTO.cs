using System;

/// <summary>
/// Account credentials; public fields so JsonUtility can save them.
/// </summary>
[Serializable]
public class CredentialsDTO
{
	public string nick;
	public string email;
	public string pass;
	public string token;
	public int uid;

	public void Copy(CredentialsDTO target)
	{
		target.nick = nick;
		target.email = email;
		target.pass = pass;
		target.token = token;
		target.uid = uid;
	}
}
