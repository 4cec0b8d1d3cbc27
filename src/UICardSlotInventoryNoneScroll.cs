/*
 * Fixed-size card grid without scrolling. Awake creates _viewportRows × _columns cell objects
 * directly under the slot and anchors them, and held cards are kept in a list and moved into the
 * cell matching their index. The cell count caps how many cards it holds, and a dropped card takes
 * the place of the held card nearest to it.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UICardSlotInventoryNoneScroll : UICardSlot
{
	private List<UICard> _cardList = new List<UICard>();

	[SerializeField] private float spacing;
	[SerializeField] protected int _columns = 6;
	[SerializeField] protected int _viewportRows = 1;


	private Vector2 _cellSize = Vector2.zero;
	/// <summary>
	/// Cached once nonzero, from the slot's own rect rather than a viewport.
	/// </summary>
	public Vector2 cellSize
	{
		get
		{
			if (_cellSize == Vector2.zero)
			{
				_cellSize.x = rectTransform.rect.width / (_columns);
				_cellSize.y = rectTransform.rect.height / (_viewportRows);
			}
			return _cellSize;
		}
	}

	private void Awake()
	{
		// With the defaults this makes 6 cells named 0 to 5 in one row.
		for (int i = 0; i < _viewportRows * _columns; i++)
		{
			GameObject go = new GameObject(i.ToString(), typeof(RectTransform));
			go.transform.SetParent(transform, false);
			go.transform.localScale = Vector3.one;
		}
		UpdateGrid();
	}

	public override void AssignCard(UICard card, bool immidiate = false)
	{
		// A full grid takes no more cards.
		if (_cardList.Count >= transform.childCount) return;
		// Finds the held card nearest the new card by world position (z ignored) and inserts
		// there, pushing it and the rest one cell on. Example: held cards at x 0, 100, 200 and a
		// drop at x 120 give distances 120, 20, 80, so index 1; with no held cards it goes first.
		int index = 0;
		float dist = 0;

		for (int i = 0; i < _cardList.Count; i++)
		{
			var curDist = Vector2.Distance(_cardList[i].transform.position, card.transform.position);
			
			dist = Vector2.Distance(_cardList[index].transform.position, card.transform.position);
			if (curDist < dist)
			{
				index = i;
			}
		}
        _cardList.Insert(index, card);
		card.OnDragStart += RemoveCard;

		UpdateCards(immidiate);
	}

	public override void AssignCard(UICard[] cards, bool immidiate = false)
	{
		// Appends until the grid is full; later cards in the array are left out.
		for (int i = 0; i < cards.Length && _cardList.Count < transform.childCount; i++)
		{
			UICard card = cards[i];
			_cardList.Add(card);
			card.OnDragStart += RemoveCard;
			// Stops DOTween tweens that target the card before UpdateCards moves it.
			card.DOKill();
		}
		UpdateCards(immidiate);
	}

	private void UpdateGrid()
	{
		float dw = 1f / _columns;
		float dh = Mathf.Ceil(Mathf.Max(1f, _cardList.Count) / _columns);
		float ddh = 1f / dh;

		for (int i = 0; i < transform.childCount; i++)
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

			var child = transform.GetChild(i) as RectTransform;
			child.anchorMin = min;
			child.anchorMax = max;
			child.pivot = new Vector2(0.5f, 0.5f);
			child.anchoredPosition = Vector2.zero;
			child.sizeDelta = new Vector2(-spacing, -spacing);
		}
	}

	private void UpdateCards(bool immidiate = false)
	{
		for (int i = 0; i < _cardList.Count; i++)
		{
			UICard card = _cardList[i];
			RectTransform cell = transform.GetChild(i) as RectTransform;
			card.MoveTo(cell, immidiate: immidiate);
		}
	}
	public void RemoveCard(UICard card)
	{
		// Cards it does not hold are ignored; the remaining cards move to their new cells with
		// animation.
		if (_cardList.Contains(card))
		{
			_cardList.Remove(card);
			card.OnDragStart -= RemoveCard;
			UpdateCards();
		}
	}
}
