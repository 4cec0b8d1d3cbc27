/*
 * Builds a vertical snap list whose entries are copies of a cell prefab. UpdateData makes sure
 * there is one child per data item: it instantiates only the missing cells and passes them to the
 * base AddChild. Start hides the prefab when it is a live scene object, so it does not show up as
 * an entry itself.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public abstract class AwsomeScrollViewCell<T> : MonoBehaviour
{
    public Action<string> OnSelected;

    public abstract void UpdateContent(T data);
}

[RequireComponent(typeof(ScrollRect))]
public class AwsomeScrollView<TCell, TData> : VerticalScrollSnap where TCell : AwsomeScrollViewCell<TData>
{
    [SerializeField] protected int elementsPerPage = 1;
    public TCell cellPrefab;
    protected TData[] elements;

    private void Start()
    {
        if (cellPrefab.gameObject.scene.isLoaded)
        {
            cellPrefab.gameObject.SetActive(false);
        }
    }

    public void UpdateData(List<TData> data)
    {
        if (cellPrefab == null)
        {
            return;
        }

        UpdateRowContainers(data.Count);

        if (transform.childCount < data.Count)
        {
            // Counting starts at the current child count, so 3 children and 5 items adds exactly 2
            // cells.
            for (int i = transform.childCount; i < data.Count; i++)
            {
                TCell cell = Instantiate(cellPrefab);
                AddChild(cell.gameObject);
            }
        }
    }

    public void UpdateRowContainers(int elementsNumber)
    {
    }
}
