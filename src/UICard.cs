using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A card the player drags onto a UICardSlot (the slot reads it from pointerDrag on drop) or picks
/// with the pad. The first drag after a press raises OnDragStart; the card follows the pointer.
/// </summary>
public class UICard : MonoBehaviour, IDragHandler, IPointerUpHandler
{
    public CardDTO cardData;
    public Action<UICard> OnDragStart;
    public Action<UICard> OnHighLighted;
    /// <summary>Shown while the card is highlighted.</summary>
    public GameObject highlight;

    private bool _dragging;

    /// <summary>
    /// Puts the card under target and moves it onto target's position, in 0.3 s unless immidiate.
    /// worldPositionStays is passed to SetParent.
    /// </summary>
    public void MoveTo(Transform target, bool immidiate = false, bool worldPositionStays = true)
    {
        transform.DOKill();
        transform.SetParent(target, worldPositionStays);
        if (immidiate)
        {
            transform.position = target.position;
        }
        else
        {
            transform.DOMove(target.position, 0.3f);
        }
    }

    public void Highlight()
    {
        highlight.SetActive(true);
        OnHighLighted?.Invoke(this);
    }

    public void Deselect()
    {
        highlight.SetActive(false);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!_dragging)
        {
            _dragging = true;
            transform.DOKill();
            OnDragStart?.Invoke(this);
        }
        transform.position += (Vector3)eventData.delta;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _dragging = false;
    }
}
