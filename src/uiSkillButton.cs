/*
 * A skill button. On pointer down it opens a shared info window with its icon and translated name
 * and description, and it can close that window on pointer up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class uiSkillButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private Image Icon;
    private bool autoFindWindowInfo = true;
    [SerializeField]
    private bool closeAfterPointerUp = false;
    /// <summary>
    /// Static, so the first button that finds a WindowInfo shares it with every button.
    /// </summary>
    private static WindowInfo windowInfo;
    private string WinName;
    private string WinDesc;

    public void OnPointerDown(PointerEventData eventData)
    {
        V();
        if (windowInfo != null)
        {
            windowInfo.Open(Icon.sprite, WinName, WinDesc);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (closeAfterPointerUp && windowInfo != null)
        {
            windowInfo.Close();
        }
    }

    private void V()
    {
        if (windowInfo == null && autoFindWindowInfo)
        {
            windowInfo = FindObjectOfType<WindowInfo>();
        }
    }

    public void SetIcon(Sprite sp) {
        if (sp != null) {
            Icon.sprite = sp;
        }
    }

    public void SetIcon(string name) {
        // Loads from Images/InputIcons; if no sprite is found, the icon is kept.
        Sprite sp = Resources.Load<Sprite>("Images/InputIcons/" + name);
        SetIcon(sp);
    }

    public void SetWin(string mn) {
        // The keys are the prefix plus _Name and _Desc, translated once here and reused on every
        // press.
        WinName = GameData.TranslateIT(mn+"_Name");
        WinDesc = GameData.TranslateIT(mn+"_Desc");
    }
}
