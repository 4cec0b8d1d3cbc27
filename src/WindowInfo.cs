using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skill info box shared by the skill buttons. This object stays active so the buttons can find
/// it; Open and Close show and hide Window.
/// </summary>
public class WindowInfo : MonoBehaviour
{
    public GameObject Window;
    public Image Icon;
    public TextMeshProUGUI Name;
    public TextMeshProUGUI Desc;

    public void Open(Sprite icon, string name, string desc)
    {
        Icon.sprite = icon;
        Name.text = name;
        Desc.text = desc;
        Window.SetActive(true);
    }

    public void Close()
    {
        Window.SetActive(false);
    }
}
