using System;

/// <summary>
/// Resources paths of the history icons, and number and time formats, as extension methods.
/// </summary>
public static class FormatExtensions
{
	public static string getIconMode(this string mode)
	{
		return "Images/Modes/Icon" + mode;
	}

	public static string getModeOutline(this string mode)
	{
		return "Images/Modes/Outline" + mode;
	}

	/// <summary>
	/// The icon of an avatar id, as the profile's favourite uses it.
	/// </summary>
	public static string getIconChar(this string fighter)
	{
		return "Images/Characters/Icon" + fighter;
	}

	public static string getCash(this int cash)
	{
		return Utils.i2s(cash);
	}

	/// <summary>
	/// Seconds as "01:02:05" with hours, or "62:05" without.
	/// </summary>
	public static string FormattedTime(this float seconds, bool withHours)
	{
		TimeSpan t = TimeSpan.FromSeconds(seconds);
		return withHours ? $"{(int)t.TotalHours:00}:{t.Minutes:00}:{t.Seconds:00}" : $"{(int)t.TotalMinutes:00}:{t.Seconds:00}";
	}
}
