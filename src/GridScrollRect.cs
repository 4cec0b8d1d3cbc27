using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scroll view whose content holds the grid's elements.
/// </summary>
public class GridScrollRect : ScrollRect
{
    public void AddToGrid(GameObject element)
    {
        element.transform.SetParent(content, false);
    }

    public void Clear()
    {
        foreach (Transform child in content)
        {
            Destroy(child.gameObject);
        }
    }
}
