using System.Collections;
using Talteno.UI;
using UnityEngine;
using UnityToolbag;

/// <summary>
/// Starts the game: connects the master server from GameData's server settings and sends Init;
/// on the answer runs each data model's Initialize, one after another, then opens the login
/// window. Sends the login and registration requests.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public static bool Inited;

	private ClientProxy _master;
	private ClientProxy _world;
	private bool _initStarted;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		ComEventSystem.OnInit += OnInit;
		ComEventSystem.OnLoginSuccess += OnLoginSuccess;
		ComEventSystem.OnWorldEnter += OnWorldEnter;
		ComEventSystem.OnPing += OnPing;
	}

	void Start()
	{
		_master = NetworkClientManager.Instance.servers[ServerType.Master];
		_master.OnConnected += OnMasterConnected;
		_master.OnConnectionError += OnMasterLost;
		_master.OnDisconnected += OnMasterLost;
		_world = NetworkClientManager.Instance.servers[ServerType.World];
		_world.OnConnected += OnWorldConnected;
		_world.OnDisconnected += OnWorldLeft;

		ServerSettings settings = GameData.serverData.masterServerSettings;
		Logger.Log("Connecting to the master server " + settings);
		_master.Connect(settings.Host, settings.Port);
	}

	void OnDestroy()
	{
		ComEventSystem.OnInit -= OnInit;
		ComEventSystem.OnLoginSuccess -= OnLoginSuccess;
		ComEventSystem.OnWorldEnter -= OnWorldEnter;
		ComEventSystem.OnPing -= OnPing;
		if (_world != null)
		{
			_world.OnConnected -= OnWorldConnected;
			_world.OnDisconnected -= OnWorldLeft;
		}
		if (_master != null)
		{
			_master.OnConnected -= OnMasterConnected;
			_master.OnConnectionError -= OnMasterLost;
			_master.OnDisconnected -= OnMasterLost;
		}
	}

	// The connection events come on network threads; their work runs on the main thread.
	void OnMasterConnected(ServerType serverType)
	{
		Dispatcher.InvokeAsync(() => NetworkClientManager.Instance.SendCommandServer(ServerType.Master, new InitCommand()));
	}

	/// <summary>
	/// A refused or lost connection asks the player to check it; OK connects again.
	/// </summary>
	void OnMasterLost(ServerType serverType)
	{
		Dispatcher.InvokeAsync(() =>
		{
			if (this != null)
				PopupManager.CheckConnection(() => StartCoroutine(ReconnectWhenClosed()));
		});
	}

	/// <summary>
	/// OK runs while the popup still fades out; a refusal answered before the fade ends would
	/// reopen it only for the fade's end to switch it off, so the reconnect waits for that.
	/// </summary>
	IEnumerator ReconnectWhenClosed()
	{
		InfoPopup popup = PopupManager.Instance.GetPopup<InfoPopup>();
		while (popup.gameObject.activeSelf)
			yield return null;
		_master.Reconnect();
	}

	void OnInit(ComInitDTO initData)
	{
		if (_initStarted)
			return;
		_initStarted = true;
		StartCoroutine(Initialize(initData));
	}

	IEnumerator Initialize(ComInitDTO initData)
	{
		IInitializable[] models =
		{
			GameData.settings, GameData.credentialsData, GameData.countryData, GameData.Currency,
			GameData.characterData, GameData.serverData, GameData.languageData, ContentManager.Instance
		};
		foreach (IInitializable model in models)
		{
			Logger.Log("Initialize " + model.GetType().Name);
			yield return StartCoroutine(model.Initialize(initData));
		}
		Inited = true;
		PopupManager.Instance.GetPopup<LoginPopup>().Open();
	}

	/// <summary>
	/// Logged in: the start canvas and the login window give way to the lobby, whose input
	/// LoginWindow switched off.
	/// </summary>
	void OnLoginSuccess(ComLoginDTO login)
	{
		InitCanvas.Hide();
		PopupManager.Instance.GetPopup<LoginPopup>().Close();
		LobbyUI.Active(true);
		if (AwsomeRewiredManager.Exists)
			AwsomeRewiredManager.Instance.active = true;
	}

	/// <summary>
	/// The lobby found a match: the world server it is played on is connected and entered.
	/// </summary>
	void OnWorldEnter(ComWorldEnterDTO worldEnter)
	{
		GameData.serverData.worldServerSettings = worldEnter.serverSettings;
		LobbyUI.Active(false);
		UnityEngine.SceneManagement.SceneManager.LoadScene("World");
		ConnectWorld(worldEnter.serverSettings);
	}

	void ConnectWorld(ServerSettings settings)
	{
		Logger.Log("Connecting to the world server " + settings);
		_world.Connect(settings.Host, settings.Port);
	}

	void OnWorldConnected(ServerType serverType)
	{
		Dispatcher.InvokeAsync(() =>
		{
			NetworkClientManager.Instance.SendCommandServer(ServerType.World, new WorldEnterCommand(GameData.credentialsData.credentials));
			StartCoroutine(PingWorld());
		});
	}

	/// <summary>
	/// The match is left (its end, a leave button, a lost connection): back to the lobby's scene and UI.
	/// </summary>
	void OnWorldLeft(ServerType serverType)
	{
		Dispatcher.InvokeAsync(() =>
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene("Lobby");
			LobbyUI.Active(true);
		});
	}

	private float _pingSent;

	/// <summary>
	/// While in the world, PingCommand [the client's time] every few seconds; OnPing logs the round trip.
	/// </summary>
	IEnumerator PingWorld()
	{
		PingCommand ping = new PingCommand();
		while (_world.connected)
		{
			_pingSent = Time.unscaledTime;
			ping.SetTime(_pingSent);
			NetworkClientManager.Instance.SendCommandServer(ServerType.World, ping);
			yield return new WaitForSeconds(5);
		}
	}

	void OnPing(ComPingDTO ping)
	{
		Logger.Log("Ping " + (int)((Time.unscaledTime - _pingSent) * 1000) + " ms");
	}

	public void LoginToMasterServer(CredentialsDTO credentials)
	{
		_master.uTC.Send("Login", credentials.email, credentials.pass);
	}

	public void Register(CredentialsDTO credentials, CountryDTO country)
	{
		NetworkClientManager.Instance.SendCommandServer(ServerType.Master, new RegisterCommand(credentials, country));
	}
}
