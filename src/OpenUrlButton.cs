/*
 * Opens the configured URL in response to a pointer click on this object, and does nothing while
 * URL is empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OpenUrlButton : MonoBehaviour, IPointerClickHandler
{
    public string URL = "";

    public void OnPointerClick(PointerEventData eventData)
    {
        if(URL != "")
            Application.OpenURL(URL);
    }
}
