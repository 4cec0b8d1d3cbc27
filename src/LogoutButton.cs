/*
 * Asks for logout confirmation on click; once confirmed, it clears GameManager.Inited, shows the
 * init canvas, opens the login popup and hides the lobby.
 */
using Talteno.UI;
using UnityEngine;
using UnityEngine.EventSystems;

public class LogoutButton : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        PopupManager.YesNo("DoYouWantToLogout", Logout);
    }

    private void Logout()
    {
        GameManager.Inited = false;
        InitCanvas.Show();
        Singleton<PopupManager>.Instance.GetPopup<LoginPopup>().Open();
        LobbyUI.Active(false);
    }
}
