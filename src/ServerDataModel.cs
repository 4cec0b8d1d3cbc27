/*
 * Holds the master and world server settings. Master settings load lazily from ServerConfig.get()
 * on first read, and Initialize forces that read by yielding the value. Assigning world settings
 * raises OnWorldServerDataReceived with the new value.
 */
using System;
using System.Collections;

[Serializable]
public class ServerDataModel : IInitializable
{
	ServerSettings _masterServerSettings;
	ServerSettings _worldServerSettings;
	public Action<ServerSettings> OnWorldServerDataReceived;

	public ServerSettings masterServerSettings
	{
		get
		{
			if (_masterServerSettings == null)
				_masterServerSettings = ServerConfig.get();

			return _masterServerSettings;
		}
	}

	public ServerSettings worldServerSettings
	{
		get
		{
			return _worldServerSettings;
		}
		set
		{
			_worldServerSettings = value;
			OnWorldServerDataReceived?.Invoke(_worldServerSettings);
		}
	}

	public IEnumerator Initialize(ComInitDTO initData)
	{
		yield return masterServerSettings;
	}
}
