/*
 * State shared by the skin scroll and its cells: the press callback and the selected index.
 */
using System;
using UnityEngine;
using UnityEngine.UI.Extensions;

public class CharacterElementContext
{
    public Action<CharacterElementCell> OnPressedCell;
    public int SelectedIndex;
}
