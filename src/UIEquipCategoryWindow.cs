/*
 * An openable UI panel tied to one equipment category; its required AutoGridLayout is fetched on
 * first access and then cached.
 */
using UnityEngine;
using Talteno.UI;

[RequireComponent(typeof(AutoGridLayout))]
public class UIEquipCategoryWindow : UIOpenableElement
{

    public EquipmentCategory category;

    AutoGridLayout c_autoGridLayout;
    public AutoGridLayout autoGridLayout
    {
        get
        {
            if (c_autoGridLayout == null)
            {
                c_autoGridLayout = GetComponent<AutoGridLayout>();
            }
            return c_autoGridLayout;
        }
    }
}
