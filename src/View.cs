/// <summary>
/// The lobby view under the name CharacterChooseWindow looks up (GetComponentInParent&lt;View&gt;);
/// it is a UIView, so LobbyUIViews opens it by its section like any other view.
/// </summary>
public class View : UIView
{
}
