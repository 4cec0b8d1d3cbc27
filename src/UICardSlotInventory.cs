/*
 * Scrollable inventory slot that keeps its cards in a list and lays them out in a grid of empty
 * cell objects under the ScrollRect content. A cell is added whenever the list outgrows the cells,
 * UpdateGrid anchors the cells as fractions of the content, and UpdateCards moves card i into cell
 * i. Cards are bound through OnDragStart, so dragging a card away takes it out of the list.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public class UICardSlotInventory : UICardSlot
{
	private List<UICard> _cardList = new List<UICard>();

	[SerializeField] private float spacing;
	[SerializeField] protected int _columns = 1;
	[SerializeField] protected int _viewportRows = 1;

	public UICard cardPrefab;

	private ScrollRect _scrollRect;
	private Vector2 _cellSize = Vector2.zero;

	protected ScrollRect scrollRect
	{
		get
		{
			if (_scrollRect == null)
			{
				_scrollRect = GetComponent<ScrollRect>();
			}
			return _scrollRect;
		}
	}

	/// <summary>
	/// Cached once nonzero; if the viewport has no size yet it is computed again on the next read.
	/// </summary>
	public Vector2 cellSize
	{
		get
		{
			if (_cellSize == Vector2.zero)
			{
				_cellSize.x = scrollRect.viewport.rect.width / (_columns);
				_cellSize.y = scrollRect.viewport.rect.height / (_viewportRows);
			}
			return _cellSize;
		}
	}

	public override void AssignCard(UICard card, bool immidiate = false)
	{
		// New cards go to the front, so each held card shifts one cell along when UpdateCards runs
		// below.
		_cardList.Insert(0, card);
		card.OnDragStart += RemoveCard;
		card.OnHighLighted += ScrollToHighlightedCard;

		if (_cardList.Count > scrollRect.content.childCount)
		{
			AddNewGridWindow();
		}

		// The card is parented to the slot, not to a cell; MoveTo in UpdateCards places it.
		card.transform.SetParent(transform);

		Vector3 pos = scrollRect.content.position;
		pos.y = 0f;
		scrollRect.content.transform.localPosition = pos;

		// DOTween's From() makes pos the start of the tween instead of its end; with immidiate the
		// duration is 0.
		scrollRect.content.DOMove(pos, immidiate ? 0f : 0.3f).From();

		UpdateGrid();
		UpdateCards(immidiate);
	}

	/// <summary>
	/// Unlike the single-card overload, this one appends and snaps each card into its cell without
	/// MoveTo or any tween.
	/// </summary>
	public override void AssignCard(UICard[] cards, bool immidiate = false)
	{
		for (int i = 0; i < cards.Length; i++)
		{
			UICard card = cards[i];
			_cardList.Add(card);
			card.OnDragStart += RemoveCard;
			card.OnHighLighted += ScrollToHighlightedCard;
			
			if (_cardList.Count > scrollRect.content.childCount)
			{
				AddNewGridWindow();
			}

			// The cards keep their order after those already held, each in the cell of its place
			// in the list; the count check above guarantees that cell exists.
			RectTransform rectTransform = scrollRect.content.GetChild(_cardList.Count - 1) as RectTransform;
			card.transform.SetParent(rectTransform, true);
			card.transform.position = rectTransform.position;
		}
	}
	private void ScrollToHighlightedCard(UICard card)
	{
	}

	private void AddNewGridWindow()
	{
		// Named after the index of the card it is made for; worldPositionStays false keeps it in
		// the content's local space.
		GameObject go = new GameObject((_cardList.Count - 1).ToString(), typeof(RectTransform));
		go.transform.SetParent(scrollRect.content, false);
		go.transform.localScale = Vector3.one;
		UpdateGrid();
		UpdateContentHeight();
	}

	private void RemoveGridWindow()
	{
		Destroy(scrollRect.content.GetChild(scrollRect.content.childCount - 1).gameObject);
		UpdateGrid();
		UpdateContentHeight();
		UpdateCards();
	}

	private void UpdateContentHeight()
	{
		// Example: 7 cards, 3 columns and a 300 high viewport showing 2 rows give ceil(7/3) = 3
		// rows of 150, so 450.
		float minCellHeight = Mathf.Ceil(Mathf.Max(1f, _cardList.Count) / _columns) * (scrollRect.viewport.rect.height / _viewportRows);
		
		// Anchoring top-left with x reset to 0 keeps the vertical scroll offset while the size
		// changes.
		scrollRect.content.anchorMin = new Vector2(0, 1);
		scrollRect.content.anchorMax = new Vector2(0, 1);

		scrollRect.content.sizeDelta = new Vector2(scrollRect.viewport.rect.width, minCellHeight);
		scrollRect.content.anchoredPosition = new Vector2(0, scrollRect.content.anchoredPosition.y);
	}

	private void UpdateGrid()
	{
		// Each cell takes 1/_columns of the width and 1/rows of the height, with rows from the
		// card count (at least 1) and counted from the top. Example with 3 columns and 7 cards:
		// cell 4 is column 1, row 1, anchors x 1/3 to 2/3, and cell 0 gets y 2/3 to 1 after the
		// flip.
		float dw = 1f / _columns;
		float dh = Mathf.Ceil(Mathf.Max(1f, _cardList.Count) / _columns);
		float ddh = 1f / dh;

		for (int i = 0; i < scrollRect.content.childCount; i++)
		{
			int column = i % _columns;
			int row = Mathf.FloorToInt(Mathf.Max(0.3f, i) / _columns);

			Vector2 min = new Vector2();
			min.x = column * dw;
			min.y = row * ddh;

			Vector2 max = new Vector2();
			max.x = (column + 1) * dw;
			max.y = (row + 1) * ddh;

			//invert Y
			var inv = 1 - min.y;
			min.y = 1 - max.y;
			max.y = inv;

			var child = scrollRect.content.GetChild(i) as RectTransform;
			child.anchorMin = min;
			child.anchorMax = max;
			child.pivot = new Vector2(0.5f, 0.5f);
			child.anchoredPosition = Vector2.zero;
			// A negative sizeDelta shrinks each cell by spacing on both axes, leaving a gap of
			// spacing between neighbours.
			child.sizeDelta = new Vector2(-spacing, -spacing);
		}
	}

	/// <summary>
	/// Needs at least as many cells as cards, which AssignCard keeps.
	/// </summary>
	private void UpdateCards(bool immidiate = false)
	{
		for (int i = 0; i < _cardList.Count; i++)
		{
			UICard card = _cardList[i];
			RectTransform cell = scrollRect.content.GetChild(i) as RectTransform;
			card.MoveTo(cell, immidiate: immidiate);
		}
	}

	public void ResetContentPosition()
    {
		// Puts the content back at x 0 without changing its vertical scroll.
		scrollRect.content.anchoredPosition = new Vector2(0, scrollRect.content.anchoredPosition.y);
    }
	/// <summary>
	/// Subscribed to each held card's OnDragStart; cells are not removed, so the content keeps its
	/// size.
	/// </summary>
	public void RemoveCard(UICard card)
	{
		// Remaining cards move up into lower cells at once.
		_cardList.Remove(card);
		
		card.OnDragStart -= RemoveCard;
		card.OnHighLighted -= ScrollToHighlightedCard;
		UpdateCards(immidiate: true);
	}

	private void Update() {
		if (scrollRect.content.childCount > _cardList.Count)
		{
			int cardsFound = scrollRect.content.GetChild(scrollRect.content.childCount - 1).childCount;
		}
	}
}
