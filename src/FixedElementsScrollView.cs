using UnityEngine;

/// <summary>
/// A GridScrollRect of elements added once (RegisterWindow's country flags).
/// </summary>
public class FixedElementsScrollView : GridScrollRect
{
    public void AddElement(GameObject element)
    {
        AddToGrid(element);
    }
}
