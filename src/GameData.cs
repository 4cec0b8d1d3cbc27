using System;
using System.Collections;
using System.Globalization;
using System.Text.RegularExpressions;

/// <summary>
/// The game's data models, created once, and the text and identity helpers over them.
/// </summary>
public static class GameData
{
	public static SettingsDataModel settings = new SettingsDataModel();
	public static CredentialsDataModel credentialsData = new CredentialsDataModel();
	public static CountryDataModel countryData = new CountryDataModel();
	public static CurrencyDataModel Currency = new CurrencyDataModel();
	public static CharactersData characterData = new CharactersData();
	public static ServerDataModel serverData = new ServerDataModel();
	public static LanguageDataModel languageData = new LanguageDataModel();

	private static readonly Regex placeholder = new Regex(@"\{(\w+)\}");

	/// <summary>
	/// The text of a language key, or the key when it has none.
	/// </summary>
	public static string TranslateIT(string key)
	{
		return languageData.GetTextValue(key);
	}

	/// <summary>
	/// Replaces each {Key} of msg that has a text with the text, leaving the others for Parse;
	/// a msg without placeholders is translated as one key.
	/// </summary>
	public static string Translate(string msg)
	{
		if (msg.IndexOf('{') < 0)
			return TranslateIT(msg);
		return placeholder.Replace(msg, m =>
		{
			string text = TranslateIT(m.Groups[1].Value);
			return text == m.Groups[1].Value ? m.Value : text;
		});
	}

	/// <summary>
	/// Fills each {Key} of template with values[Key]; keys missing from values stay as they are.
	/// </summary>
	public static string Parse(Hashtable values, string template)
	{
		return placeholder.Replace(template, m => values.ContainsKey(m.Groups[1].Value)
			? Convert.ToString(values[m.Groups[1].Value], CultureInfo.InvariantCulture)
			: m.Value);
	}

	/// <summary>
	/// Whether the world object wid is the logged-in player's character.
	/// </summary>
	public static bool isMe(int wid)
	{
		var character = NetworkObjectsManager.Instance.GetNetworkObject(wid) as INetworkCharacterObject;
		return character != null && isMyUID(character.worldObjectInfo.uid);
	}

	public static bool isMyUID(int uid)
	{
		return uid == credentialsData.credentials.uid;
	}
}
