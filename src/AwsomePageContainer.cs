/*
 * Lays out scroll view cells in a column grid. Initialize must run first to set the column layout
 * and prefab. UpdateData then clones the prefab once per data item under this transform.
 */
using System;
using UnityEngine;

public class AwsomePageContainer<TCell, TData> : AutoGridLayout where TCell : AwsomeScrollViewCell<TData> {
    public System.Action<string> OnSelected;

    public System.Collections.Generic.List<TCell> cells;
    private TCell cellPrefab;

    public void Initialize(int elements,TCell cellPrefab)
    {
        this.isColumn = true;
        this.columnCount = elements;
        this.cellPrefab = cellPrefab;
    }

    public void UpdateData(TData[] data)
    {
        // Cells are only appended, so a second UpdateData call adds new cells after the existing
        // ones.
        if(this.cells == null)
            cells = new System.Collections.Generic.List<TCell>(this.columnCount);
        
        for (int i = 0; i < data.Length; i++)
        {
            TCell cell = UnityEngine.Object.Instantiate(this.cellPrefab, base.transform);
            cell.UpdateContent(data[i]);
            this.cells.Add(cell);
            // This adds the OnSelected handlers present right now, so handlers attached to
            // OnSelected later never reach cells already created.
            cell.OnSelected += this.OnSelected;
        }
    }

    protected virtual void Selected(string data)
    {
        if (this.OnSelected != null)
            this.OnSelected(data);
    }
}
