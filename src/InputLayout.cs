/// <summary>
/// Which on-screen buttons a VirtualInputLayout offers: all in the lobby and the fight, only the
/// first in a lobby view.
/// </summary>
public enum InputLayout
{
    Lobby,
    Fight,
    AreaUI
}
