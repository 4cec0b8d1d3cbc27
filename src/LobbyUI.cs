using UnityEngine;

/// <summary>
/// The lobby's own UI (the currency, log out, the quick menu and the views), under content: shown
/// once logged in, hidden in a match and after logging out.
/// </summary>
public class LobbyUI : MonoBehaviour
{
	private static LobbyUI _this;

	public GameObject content;

	void Awake()
	{
		_this = this;
	}

	public static void Active(bool value)
	{
		_this.content.SetActive(value);
	}
}
