using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

/// <summary>
/// The texts by language key, read at Init from ServerConfig.UrlLanguage, which answers a JSON
/// object {"Key":"Text", ...}.
/// </summary>
[Serializable]
public class LanguageDataModel : IInitializable
{
	private static readonly HttpClient http = new HttpClient();
	private Dictionary<string, string> _texts = new Dictionary<string, string>();

	public IEnumerator Initialize(ComInitDTO initData)
	{
		string url = ServerConfig.UrlLanguage;
		Task<string> request = http.GetStringAsync(url);
		while (!request.IsCompleted)
			yield return null;

		// Without the texts every key shows as itself.
		if (request.IsFaulted)
		{
			Logger.LogError("Languages from " + url + " failed: " + request.Exception.GetBaseException().Message);
			yield break;
		}
		_texts = JsonSerializer.Deserialize<Dictionary<string, string>>(request.Result);
		Logger.Log("Languages: " + _texts.Count + " texts from " + url);
	}

	/// <summary>
	/// The text of a key, or the key itself when it has none.
	/// </summary>
	public string GetTextValue(string key)
	{
		return key != null && _texts.TryGetValue(key, out string text) ? text : key;
	}
}
