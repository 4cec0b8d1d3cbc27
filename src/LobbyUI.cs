/// <summary>
/// The lobby's UI on or off; it is AreaUI.LobbyUIViews, to which this forwards.
/// </summary>
public static class LobbyUI
{
	public static void Active(bool value)
	{
		if (AreaUI.LobbyUIViews.Instance != null)
			AreaUI.LobbyUIViews.Instance.active = value;
	}
}
