/// <summary>
/// The action buttons the UI navigation binds on a gamepad: submit on ActionButton1, cancel on
/// ActionButton2.
/// </summary>
public static class BindingPair
{
	public const int UI_NavigateSubmit = RewiredConsts.Action.ACTIONBUTTON1;
	public const int UI_NavigateCancel = RewiredConsts.Action.ACTIONBUTTON2;
}
