/// <summary>
/// Button indexes of Rewired's custom controller beyond the VirtualJoystick's own seven buttons
/// (ACTION1-5, MENU, SELECT at indexes 0-6).
/// </summary>
public enum CustomControllerMap
{
	CancelButton = 7
}
