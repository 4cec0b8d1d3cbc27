/*
 * Horizontal skin scroll built on FancyScrollView with string data. The position controller's
 * events drive cell positions and selection, and a selection is reported through OnSelected with
 * the skin key. A cell press scrolls to that cell, and Next/Previous step through the data with
 * wraparound.
 */
using UnityEngine;
using UnityEngine.UI.Extensions;
using System;
using System.Collections.Generic;

public class CharacterScrollView : FancyScrollView<string, CharacterElementContext>
{
    public Action<String> OnSelected;

    [SerializeField] private ScrollPositionController m_scrollPositionController = null;

    void Awake()
    {
        // Must run before base.Awake, so that the context and the controller listeners exist when
        // the base setup runs.
        m_scrollPositionController.OnUpdatePosition.AddListener(UpdatePosition);
        m_scrollPositionController.OnItemSelected.AddListener(CellSelected);

        SetContext(new CharacterElementContext
        {
            OnPressedCell = OnPressedCell,
        });

        // UI系処理の初期化処理
        base.Awake();
    }
 
    /// <summary>
    /// Scrolls to the pressed cell over 0.4 s and redraws the frames right away.
    /// </summary>
    void OnPressedCell(CharacterElementCell cell)
    {
        m_scrollPositionController.ScrollTo(cell.DataIndex, 0.4f);
        context.SelectedIndex = cell.DataIndex;
        UpdateContents();
    }

    void CellSelected(int cellIndex)
    {
        context.SelectedIndex = cellIndex;
       
        // Nothing is reported while the data is empty.
        if(OnSelected != null && cellData != null && cellData.Count > 0)
        {
            OnSelected(cellData[cellIndex]);
        }

        UpdateContents();
    }

    /// <summary>
    /// Replaces the data, gives the controller the new count and redraws every cell.
    /// </summary>
    public void UpdateData(List<string> data)
    {
        cellData = data;
        m_scrollPositionController.SetDataCount(cellData.Count);

        UpdateContents();

        UpdatePosition(1f);
    }

    public List<string> GetCellDatas()
    {
        return cellData;
    }

    public string GetCurrentSelectedData()
    {
        return cellData[context.SelectedIndex];
    }

    public void SetIndex(int index, bool immidiate = false)
    {
        // An immediate index scrolls with a duration of 0; otherwise the scroll takes 0.4 s.
        m_scrollPositionController.ScrollTo(index, immidiate ? 0f : 0.4f);
    }

    /// <summary>
    /// Wraps past the end: with 3 items and index 2 selected, 3 becomes 0.
    /// </summary>
    public void Next()
    {
        int next = context.SelectedIndex + 1;

        if(next >= cellData.Count)
        {
            next = 0;
        }

        m_scrollPositionController.ScrollTo(next, 0.1f);
    }

    public void Previous()
    {
        int previous = context.SelectedIndex - 1;

        if (previous < 0)
        {
            previous = cellData.Count - 1;
        }

        m_scrollPositionController.ScrollTo(previous, 0.1f);
    }
}
