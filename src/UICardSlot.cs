/*
 * Drop and click target for cards, raising events for drops, clicks and highlight changes and
 * toggling an optional Outline to show the highlight. AssignCard moves cards onto the slot's rect,
 * and subclasses override it to hold several cards in a grid. Select does nothing; highlighting
 * goes through Highlight and Deselect.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public interface ISelectable
{
	void Select();
	void Deselect();
}
public class UICardSlot : MonoBehaviour, IDropHandler, ISelectable, IPointerClickHandler
{
	public Action<UICardSlot> OnSelected;
	public Action<UICardSlot> OnDeselected;
	public Action<UICardSlot> OnClick;
	public Action<UICardSlot, UICard> OnCardDrop;
	public SlotCategory slotCategory;
	private Outline _outline;

	public RectTransform rectTransform => transform as RectTransform;
	/// <summary>
	/// Cached on first read; it is null when no Outline is present, which Deselect and Highlight
	/// check.
	/// </summary>
	public Outline outline
	{
		get
		{
			if (_outline == null)
			{
				_outline = GetComponent<Outline>();
			}

			return _outline;
		}
	}
	public void OnDrop(PointerEventData eventData)
	{
		// OnCardDrop is raised only when the dragged object carries a UICard.
		var card = eventData.pointerDrag.GetComponent<UICard>();
		if (card != null)
		{
			OnCardDrop?.Invoke(this, card);
		}
	}
	protected void OnDestroy()
	{

		// Only the drop listeners are cleared here.
		OnCardDrop = null;
	}

	public virtual void AssignCard(UICard card, bool immidiate = false)
	{
		Logger.Log(new object[]{"AssignCard", card.cardData, "Immidiate", immidiate});
		card.MoveTo(rectTransform, immidiate);
	}

	public virtual void AssignCard(UICard[] cards, bool immidiate = false)
	{
		for (int i = 0; i < cards.Length; i++)
		{
			Logger.Log(new object[]{"AssignCard", cards[i].cardData, "Immidiate", immidiate});
			cards[i].MoveTo(rectTransform, immidiate);
		}
	}

	public void Select()
	{
	}

	public void Deselect()
	{
		// Deselect and Highlight raise their events even when the outline already matches.
		OnDeselected?.Invoke(this);
		if (outline != null) outline.enabled = false;
	}

	public void Highlight()
	{
		OnSelected?.Invoke(this);
		if (outline != null) outline.enabled = true;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick?.Invoke(this);
	}
}
