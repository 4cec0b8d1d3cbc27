using UnityEngine;

/// <summary>
/// Lays the children out in equal cells filling this rect: columnCount columns (rows added as
/// needed) when isColumn, otherwise columnCount rows.
/// </summary>
public class AutoGridLayout : MonoBehaviour
{
    public bool isColumn;
    public int columnCount = 1;

    protected virtual void LateUpdate()
    {
        int count = transform.childCount;
        if (count == 0 || columnCount < 1)
        {
            return;
        }

        int lines = (count + columnCount - 1) / columnCount;
        int columns = isColumn ? columnCount : lines;
        int rows = isColumn ? lines : columnCount;

        for (int i = 0; i < count; i++)
        {
            RectTransform cell = transform.GetChild(i) as RectTransform;
            if (cell == null)
            {
                continue;
            }

            int column = isColumn ? i % columnCount : i / columnCount;
            int row = isColumn ? i / columnCount : i % columnCount;
            // Row 0 is at the top.
            cell.anchorMin = new Vector2((float)column / columns, 1f - (float)(row + 1) / rows);
            cell.anchorMax = new Vector2((float)(column + 1) / columns, 1f - (float)row / rows);
            cell.anchoredPosition = Vector2.zero;
            cell.sizeDelta = Vector2.zero;
        }
    }
}
