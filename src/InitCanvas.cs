using UnityEngine;

/// <summary>
/// The start canvas, holding the login and register windows (CredentialsController) under
/// content.
/// </summary>
public class InitCanvas : MonoBehaviour
{
	private static InitCanvas _this;

	public GameObject content;

	void Awake()
	{
		_this = this;
	}

	public static void Show()
	{
		_this.content.SetActive(true);
	}

	public static void Hide()
	{
		_this.content.SetActive(false);
	}
}
