using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Plays the GUI sounds and the announcer at the settings' effects volume; MapMusic is the mixer
/// group the map music plays through, its sources at the settings' music volume.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioManager : Singleton<AudioManager>
{
	public AudioMixerGroup MapMusic;

	private AudioSource _source;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		_source = GetComponent<AudioSource>();
		_source.volume = GameData.settings.sfxVolume;
		GameData.settings.OnSFXVolumeChange += OnSFXVolumeChange;
		GameData.settings.OnMusicVolumeChange += OnMusicVolumeChange;
	}

	void OnDestroy()
	{
		GameData.settings.OnSFXVolumeChange -= OnSFXVolumeChange;
		GameData.settings.OnMusicVolumeChange -= OnMusicVolumeChange;
	}

	void OnSFXVolumeChange(float volume)
	{
		_source.volume = volume;
	}

	void OnMusicVolumeChange(float volume)
	{
		foreach (AudioSource source in FindObjectsOfType<AudioSource>())
			if (source.outputAudioMixerGroup == MapMusic) source.volume = volume;
	}

	public void PlaySFXGUI(AudioClip clip)
	{
		_source.PlayOneShot(clip);
	}

	public static void PlaySFX_Announce(AudioID id)
	{
		if (id != AudioID.None)
			PlaySFX_Announce(id.ToString());
	}

	/// <summary>
	/// Plays the announcer clip of that name from Resources/Sounds/Announcer.
	/// </summary>
	public static void PlaySFX_Announce(string id)
	{
		Logger.Log("Announce " + id);
		Instance.PlaySFXGUI(Resources.Load<AudioClip>("Sounds/Announcer/" + id));
	}
}
