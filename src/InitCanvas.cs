using UnityEngine;

/// <summary>
/// The start canvas, holding the login and register windows (CredentialsController) under
/// content; the canvas object itself is shown and hidden when content is not set.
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
		_this.target.SetActive(true);
	}

	public static void Hide()
	{
		_this.target.SetActive(false);
	}

	GameObject target => content != null ? content : gameObject;
}
