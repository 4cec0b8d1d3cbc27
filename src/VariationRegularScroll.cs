/*
 * Variation grid: one CharacterRegularCell per CharacterDTO is added to the GridScrollRect. Any
 * cell click or SetIndex call highlights every cell whose id matches and forwards that id through
 * OnSelected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class VariationRegularScroll : MonoBehaviour
{
    List<CharacterRegularCell> variationsCells = new List<CharacterRegularCell>();
    GridScrollRect _gridScrollRect;

    [SerializeField] CharacterRegularCell cellPrefab;

    public Action<string> OnSelected;

    public int elementsPerPage;

    protected GridScrollRect gridScrollRect
    {
        get
        {
            if (_gridScrollRect == null)
            {
                _gridScrollRect = GetComponent<GridScrollRect>();
            }

            return _gridScrollRect;
        }
    }

    public void SetIndex(int index)
    {
        // An index past the last cell is ignored, so an empty grid selects nothing.
        if(index >= variationsCells.Count)
        {
            return;
        }
        
        Selected(variationsCells[index].dataString);
    }

    /// <summary>
    /// The old cells lose their listeners and the grid is cleared before one new cell is created,
    /// filled and subscribed per variation, in array order.
    /// </summary>
    public void UpdateData(CharacterDTO[] variations)
    {
        ClearCells();

        gridScrollRect.Clear();

        for(int i = 0;i < variations.Length;i++)
        {
           CharacterRegularCell cell = Instantiate(cellPrefab);
            cell.UpdateContent(variations[i]);
            cell.OnSelected += Selected;
            gridScrollRect.AddToGrid(cell.gameObject);
            variationsCells.Add(cell);
        }
    }

    void ClearCells()
    {
        for(int i = 0;i < variationsCells.Count;i++)
        {
            variationsCells[i].OnSelected -= Selected;
        }

        variationsCells.Clear();
    }

    void Selected(string data)
    {
        // Only the cell with a matching id gets the white frame, and the rest turn black.
        for (int i = 0; i < variationsCells.Count; i++)
        {
            variationsCells[i].selected = variationsCells[i].dataString == data;
        }

        if(OnSelected != null)
        {
            OnSelected(data);
        }
    }

    /// <summary>
    /// Removes the blocker from every cell with the given character's id.
    /// </summary>
    public void UnLock(CharacterDTO character)
    {
        string characterID = character.id;

        Logger.Log(characterID);

        for (int i = 0;i < variationsCells.Count;i++)
        {
            if(variationsCells[i].dataString == characterID)
            {
                variationsCells[i].locked = false;
            }
        }
    }
}
