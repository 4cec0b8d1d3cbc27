/// <summary>
/// Rewired action ids the game binds besides RewiredConsts.Action.
/// </summary>
public static class GameInputActionType
{
	/// <summary>
	/// Pressed while a finger rests on the skill cancel zone (CustomControllerMap.CancelButton).
	/// RewiredConsts.Action leaves 13 free after ACTIONBUTTON5 (12).
	/// </summary>
	public const int CancelButton = 13;
}
