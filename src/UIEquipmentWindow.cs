/*
 * Equipment window that switches between category sub-windows. Opening a category finds the child
 * window with a matching category and assigns it, and the setter closes the previous window before
 * opening the new one.
 */
using UnityEngine;
using Talteno.UI;

public class UIEquipmentWindow : UIOpenableElement
{
    UIEquipCategoryWindow _currentOpenedCategory;

    UIEquipCategoryWindow _currentOpenedCategoryWindow;
    public UIEquipCategoryWindow currentOpenedCategoryWindow
    {
        get => _currentOpenedCategoryWindow; set
        {
            if (_currentOpenedCategoryWindow != null)
                _currentOpenedCategoryWindow.Close(false);
            _currentOpenedCategoryWindow = value;
            _currentOpenedCategoryWindow.Open(false);
        }
    }
    UIEquipCategoryWindow[] _equipCategories;
    public UIEquipCategoryWindow[] equipCategories
    {
        get
        {
            if (_equipCategories == null)
            {
                // includeInactive is true, so closed, inactive category windows are found too. The
                // array is cached on first use, so children added later are not seen.
                _equipCategories = GetComponentsInChildren<UIEquipCategoryWindow>(true);
            }
            return _equipCategories;
        }
    }

    void OpenCategory(EquipmentCategory category)
    {
        currentOpenedCategoryWindow = FindCategoryWindow(category);
    }

    /// <summary>
    /// Returns the first child window whose category matches, or null when none does.
    /// </summary>
    UIEquipCategoryWindow FindCategoryWindow(EquipmentCategory category)
    {
        for (int i = 0; i < equipCategories.Length; i++)
        {
            if (equipCategories[i].category == category)
            {
                return equipCategories[i];
            }
        }
        return null;
    }
}
