using Talteno.UI;

/// <summary>
/// Popup holding the credentials windows (its CredentialsController); opening it shows the login
/// window.
/// </summary>
public class LoginPopup : UIPopup
{
    public override void Open(bool immidiate = false)
    {
        base.Open(immidiate);
        CredentialsController.SetState(CredentialsController.LoginState.Login);
    }
}
