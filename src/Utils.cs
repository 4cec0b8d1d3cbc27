using System;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small text, image and time helpers of the UI.
/// </summary>
public static class Utils
{
	/// <summary>
	/// 1234567 -> "1 234 567".
	/// </summary>
	public static string i2s(int value)
	{
		return value.ToString("#,0", CultureInfo.InvariantCulture).Replace(',', ' ');
	}

	public static void TranslateTMP(TextMeshProUGUI text, string key)
	{
		setTMP(text, GameData.TranslateIT(key));
	}

	public static void setTMP(TextMeshProUGUI text, string value)
	{
		if (text != null)
			text.text = value;
	}

	public static void LoadImageFromResources(Image image, string path)
	{
		if (image != null)
			image.sprite = Resources.Load<Sprite>(path);
	}

	/// <summary>
	/// The time until end: "2d 03:04:05", or "03:04:05" under a day; zero once passed.
	/// </summary>
	public static string TimeLeft2String(DateTime end)
	{
		TimeSpan t = end > DateTime.Now ? end - DateTime.Now : TimeSpan.Zero;
		string hms = $"{t.Hours:00}:{t.Minutes:00}:{t.Seconds:00}";
		return t.Days > 0 ? $"{t.Days}d {hms}" : hms;
	}

	/// <summary>
	/// Whole seconds left until end, rounded up.
	/// </summary>
	public static string WaitTime(DateTime end)
	{
		return Math.Max(0, (int)Math.Ceiling((end - DateTime.Now).TotalSeconds)).ToString();
	}

	/// <summary>
	/// Seconds played as "12h 05m".
	/// </summary>
	public static string PlayTime(int seconds)
	{
		return $"{seconds / 3600}h {seconds / 60 % 60:00}m";
	}
}
