/*
 * Holds graphics and audio settings whose setters store the value, call the matching Action and
 * then save to PlayerPrefs. Initialize loads the saved values and passes them back through the
 * setters, so listeners receive the loaded state. Only the quality level and the two volumes are
 * written to PlayerPrefs; the other four settings live only in the serialized fields.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SettingsDataModel : IInitializable
{
	public Action<TextureQuality> OnTextureQualityChange;
	public Action<ColorCorrection> OnColorCorrectionChange;
	public Action<Bloom> OnBloomChange;
	public Action<AntiAliasing> OnAntiAliasingChange;
	public Action<QualitySettings> OnQualityChanged;
	public Action<NetworkReachability> OnInternetConnectionTypeChange;
	public Action<float> OnSFXVolumeChange;
	public Action<float> OnMusicVolumeChange;
	
	public TextureQuality textureQuality
	{
		get => _textureQuality;
		set
		{
			_textureQuality = value;
			OnTextureQualityChange?.Invoke(value);
			Save();
		}
	}

	public ColorCorrection colorCorrection
	{
		get => _colorCorrection;
		set
		{
			_colorCorrection = value;
			OnColorCorrectionChange?.Invoke(value);
			Save();
		}
	}

	public Bloom bloom
	{
		get => _bloom;
		set
		{
			_bloom = value;
			OnBloomChange?.Invoke(value);
			Save();
		}
	}

	public AntiAliasing antiAliasing
	{
		get => _antiAliasing;
		set
		{
			_antiAliasing = value;
			OnAntiAliasingChange?.Invoke(value);
			Save();
		}
	}

	public QualitySettings qualitySettings
	{
		get => _qualitySettings;
		set
		{
			_qualitySettings = value;
			OnQualityChanged?.Invoke(value);
			Save();
		}
	}

	public float musicVolume
	{
		get => _musicVolume;
		set
		{
			_musicVolume = value;
			OnMusicVolumeChange?.Invoke(value);
			Save();
		}
	}

	public float sfxVolume
	{
		get => _sfxVolume;
		set
		{
			_sfxVolume = value;
			OnSFXVolumeChange?.Invoke(value);
			Save();
		}
	}

	[SerializeField] private TextureQuality _textureQuality = TextureQuality.Medium;
	[SerializeField] private ColorCorrection _colorCorrection = ColorCorrection.ToneMappingMFColorCorrection;
	[SerializeField] private Bloom _bloom = Bloom.Glow;
	[SerializeField] private AntiAliasing _antiAliasing = AntiAliasing.Off;
	[SerializeField] private QualitySettings _qualitySettings = QualitySettings.Medium;

	private const string SAVE_NAME = "settingsFile";
	/// <summary>
	/// These fields have no initializer, so both volumes start at 0 until Initialize finds a saved
	/// value.
	/// </summary>
	private float _musicVolume;
	private float _sfxVolume;

	public IEnumerator Initialize(ComInitDTO initData)
	{
		// All three backing fields are loaded before any setter runs, because each setter calls
		// Save, which writes all three keys. Setting musicVolume first would overwrite the stored
		// sfxVolume with its default.
		_qualitySettings = (QualitySettings)PlayerPrefs.GetInt(nameof(qualitySettings), (int)_qualitySettings);
		_musicVolume = PlayerPrefs.GetFloat(nameof(musicVolume), _musicVolume);
		_sfxVolume = PlayerPrefs.GetFloat(nameof(sfxVolume), _sfxVolume);

		// Assigning through the setters calls the change actions with the loaded values and saves
		// three times.
		qualitySettings = _qualitySettings;
		musicVolume = _musicVolume;
		sfxVolume = _sfxVolume;

		Logger.Log("Load musicVolume:" + musicVolume);

		yield return true;
	}

	private void Save()
	{
		// The keys are the property names taken with nameof, matching the keys Initialize reads,
		// and the quality enum is stored as its int value.
		PlayerPrefs.SetInt(nameof(qualitySettings), (int)qualitySettings);
		PlayerPrefs.SetFloat(nameof(musicVolume), musicVolume);
		PlayerPrefs.SetFloat(nameof(sfxVolume), sfxVolume);

		Logger.Log("Save musicVolume:" + musicVolume);
	}

	public enum TextureQuality
	{
		Low = 0,
		Medium,
		High
	}

	public enum ColorCorrection
	{
		ToneMapping = 0,
		ToneMappingMFColorCorrection,
		AmplifyColor
	}

	public enum Bloom
	{
		Off = 0,
		Glow,
		BloomOptimized
	}

	public enum AntiAliasing
	{
		Off = 0,
		x2,
		x4
	}

	/// <summary>
	/// Inside this class the name QualitySettings means this enum, not Unity's class of the same
	/// name.
	/// </summary>
	public enum QualitySettings
	{
		Low = 0,
		Medium,
		High
	}
}
