using System;
using TMPro;
using UnityEngine.EventSystems;

/// <summary>
/// A selectable tab with a label and a tag string (s1); its OnClick passes the button as a
/// SelectableButton.
/// </summary>
public class SelectableButton : AreaUI.SelectableTab
{
    public string s1;
    public TextMeshProUGUI label;
    public new Action<SelectableButton> OnClick;

    public void setText(string text)
    {
        label.text = text;
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        OnClick?.Invoke(this);
    }
}
