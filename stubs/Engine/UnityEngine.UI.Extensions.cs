// Stand-in for Unity UI Extensions (UnityEngine.UI.Extensions): the FancyScrollView carousel with its cells and scroll
// position controller, and VerticalScrollSnap. The src file of the same namespace holds its enums and interfaces.
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
    /// <summary>
    /// Lays cells out along 0..1 (0.5 is the centre): the position is in data items, and the item at the position
    /// sits at cellOffset, its neighbours cellInterval apart. Cells are copies of cellBase under cellContainer; those
    /// off 0..1 or past the data are hidden.
    /// </summary>
    public abstract class FancyScrollView<TData, TContext> : MonoBehaviour
    {
        [SerializeField] protected GameObject cellBase;
        [SerializeField] protected Transform cellContainer;
        [SerializeField] protected float cellInterval = 0.2f;
        [SerializeField] protected float cellOffset = 0.5f;

        protected List<TData> cellData = new List<TData>();
        protected TContext context;
        readonly List<FancyScrollViewCell<TData, TContext>> cells = new List<FancyScrollViewCell<TData, TContext>>();
        float currentPosition;

        /// <summary>Hides the cell template; cells are shown as they are laid out.</summary>
        protected void Awake()
        {
            cellBase.SetActive(false);
        }

        protected void SetContext(TContext context)
        {
            this.context = context;
            foreach (var cell in cells) cell.SetContext(context);
        }

        protected void UpdateContents()
        {
            UpdatePosition(currentPosition);
        }

        protected void UpdatePosition(float position)
        {
            currentPosition = position;
            float first = position - cellOffset / cellInterval;
            int firstIndex = (int)Math.Ceiling(first);
            float firstPosition = (firstIndex - first) * cellInterval;
            int count = (int)Math.Ceiling(1f / cellInterval);

            while (cells.Count < count)
            {
                var go = Instantiate(cellBase, cellContainer != null ? cellContainer : transform);
                var cell = go.GetComponent<FancyScrollViewCell<TData, TContext>>();
                cell.SetContext(context);
                cells.Add(cell);
            }

            for (int i = 0; i < cells.Count; i++)
            {
                var cell = cells[i];
                int index = firstIndex + i;
                float cellPosition = firstPosition + i * cellInterval;
                bool visible = cellData != null && index >= 0 && index < cellData.Count && cellPosition <= 1f;
                cell.gameObject.SetActive(visible);
                if (!visible) continue;
                cell.DataIndex = index;
                cell.UpdateContent(cellData[index]);
                cell.UpdatePosition(cellPosition);
            }
        }
    }

    public abstract class FancyScrollViewCell<TData, TContext> : MonoBehaviour
    {
        public int DataIndex { get; set; }

        public virtual void SetContext(TContext context) { }
        public virtual void UpdateContent(TData itemData) { }
        public virtual void UpdatePosition(float position) { }
    }

    /// <summary>
    /// Holds the scroll position in data items. ScrollTo moves it to an item over a duration on the frame loop
    /// (at once for 0), raising OnUpdatePosition as it moves and OnItemSelected when it arrives.
    /// </summary>
    public class ScrollPositionController : UIBehaviour
    {
        public class UpdatePositionEvent : UnityEvent<float> { }
        public class ItemSelectedEvent : UnityEvent<int> { }

        public UpdatePositionEvent OnUpdatePosition { get; set; } = new UpdatePositionEvent();
        public ItemSelectedEvent OnItemSelected { get; set; } = new ItemSelectedEvent();

        float position;
        int dataCount;

        public void SetDataCount(int dataCount)
        {
            this.dataCount = dataCount;
        }

        public void ScrollTo(int index, float duration)
        {
            index = Math.Clamp(index, 0, Math.Max(0, dataCount - 1));
            DOTween.KillTarget(this, false);
            if (duration <= 0)
            {
                SetPosition(index);
                OnItemSelected.Invoke(index);
                return;
            }
            var tween = DOTween.To(() => position, SetPosition, index, duration).OnComplete(() => OnItemSelected.Invoke(index));
            tween.target = this;
        }

        void SetPosition(float position)
        {
            this.position = position;
            OnUpdatePosition.Invoke(position);
        }
    }

    /// <summary>Pages of a vertical scroll view; added children go under the ScrollRect's content (or this object).</summary>
    public class VerticalScrollSnap : UIBehaviour
    {
        public void AddChild(GameObject go)
        {
            var scrollRect = GetComponent<ScrollRect>();
            go.transform.SetParent(scrollRect != null && scrollRect.content != null ? scrollRect.content : transform, false);
        }
    }
}
