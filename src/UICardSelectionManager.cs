/*
 * Drives gamepad selection of a card and then a slot. Submit and cancel step through the
 * SelectionState values, and submit in SlotPicking reports the pair through OnSlotSelectionChoose.
 * Update reads the move axis each frame and, only while a joystick is active, runs the current
 * state's behaviour, which uses FindNearest to step in the pushed direction. The selectionState
 * setter clears highlights and carries the card between states, so state changes go through it.
 * Init must supply the slots before SlotPicking is reached, and mouse clicks on non-inventory
 * slots highlight them whatever the pad state.
 */
using System;
using Rewired;
using UnityEngine;

public class UICardSelectionManager : MonoBehaviour
{
	/// <summary>
	/// Raised when a slot is clicked and on every frame spent in SlotPicking, not only when the
	/// slot changes.
	/// </summary>
	public Action<SlotCategory> OnSlotHighlighted;
	/// <summary>
	/// Receives the highlighted slot and the card carried into SlotPicking when submit is pressed
	/// there.
	/// </summary>
	public Action<UICardSlot, UICard> OnSlotSelectionChoose;
	/// <summary>
	/// The move axis normalized, so its magnitude is 1 while the stick is pushed and 0 at rest.
	/// </summary>
	private Vector3 _direction;
	private UICard _highlightedCard;
	private UICard _selectedCard;
	private UICardSlot _highlightedSlot;
	/// <summary>
	/// Holds the unscaled time of the last selection step and is reset to 0 on release, so the
	/// first step of a new push passes the time check at once.
	/// </summary>
	private float _currentTime;        // general timer
	private float _lastDirectionInputTime; // time since player started dragging analog stick / pressing d-pad
	/// <summary>
	/// Wait after the first step before the selection starts repeating while the stick stays held.
	/// </summary>
	private float _beginTimeToChangeSelection = 0.6f;
	/// <summary>
	/// Interval between repeated steps once the stick has been held past
	/// _beginTimeToChangeSelection.
	/// </summary>
	private float _timeToChangeSelection = 0.1f;
	/// <summary>
	/// True during the first 0.6 s of a hold, which makes CardPickingBehaviour use the longer wait.
	/// </summary>
	private bool _beginSelecting = true;

	private UICardSlot[] _slots;

	private SelectionState _selectionState;

	protected SelectionState selectionState
	{
		get => _selectionState;
		private set
		{
			// Re-assigning the current state returns here, so its side effects never run twice.
			if (_selectionState == value) return;
			_selectionState = value;
			switch (_selectionState)
			{
				// Empty drops the card and slot highlights entirely.
				case SelectionState.Empty:
					if (_selectedCard != null) _selectedCard.Deselect();
					_selectedCard = null;

					if (_highlightedCard != null) _highlightedCard.Deselect();
					_highlightedCard = null;

					if (_highlightedSlot != null) _highlightedSlot.Deselect();
					_highlightedSlot = null;
					break;
				// Coming back from SlotPicking, the carried card becomes the highlighted card
				// again, so navigation resumes from it.
				case SelectionState.CardPicking:
					if (_selectedCard != null) {
						_highlightedCard = _selectedCard;
						_selectedCard = null;
					}
					break;
				// Dropping the slot highlight makes SlotPickingBehaviourFromPadInput start again
				// from the first slot; the highlighted card is carried as the selected one.
				case SelectionState.SlotPicking:
					if (_highlightedSlot != null) _highlightedSlot.Deselect();
					_highlightedSlot = null;
					_selectedCard = _highlightedCard;
					break;
			}
		}
	}

	public SlotCategory currentSelectedSlotCategory
    {
		get
        {
			// Falls back to Skill1 when no slot is highlighted.
			return _highlightedSlot == null ? SlotCategory.Skill1 : _highlightedSlot.slotCategory;
        }
    }
	/// <summary>
	/// Clears every slot's outline and hooks clicks on each slot except the inventory; the array is
	/// kept for pad navigation, with slot 0 as the start.
	/// </summary>
	public void Init(UICardSlot[] slots)
    {
		_slots = slots;

		for (int i = 0; i < _slots.Length; i++)
		{
			_slots[i].Deselect();

			if (_slots[i].slotCategory != SlotCategory.Inventory)
				_slots[i].OnClick += OnSlotClick;
		}
	}
    private void OnSlotClick(UICardSlot cardSlot)
    {
		if (_highlightedSlot != null)
        {
			// A click on a slot of the same category as the highlighted one is ignored, so
			// OnSlotHighlighted is not raised again.
			if (_highlightedSlot.slotCategory == cardSlot.slotCategory) return;
			_highlightedSlot.Deselect();
		}
			
		_highlightedSlot = cardSlot;
		_highlightedSlot.Highlight();
		OnSlotHighlighted?.Invoke(_highlightedSlot.slotCategory);
	}

	public void ClearSlotSelection()
    {
		if (_highlightedSlot != null)
		{
			_highlightedSlot.Deselect();
			_highlightedSlot = null;
		}
    }
	private void OnEnable()
	{
		// Applies the current controller type before subscribing, so the submit and cancel
		// bindings are right from the first frame.
		OnControllerChange(AwsomeRewiredManager.Instance.controllerType);
		AwsomeRewiredManager.Instance.OnControllerTypeChange += OnControllerChange;
	}

	private void OnDisable()
	{
		SetListeners(false);
		selectionState = SelectionState.Empty;
		// The Exists check avoids touching the manager when it is already gone.
		if (AwsomeRewiredManager.Exists) AwsomeRewiredManager.Instance.OnControllerTypeChange -= OnControllerChange;
	}

	private void SetListeners(bool value)
	{
		if (value)
		{
			AwsomeRewiredManager.Instance.Bind(BindingPair.UI_NavigateSubmit, callOnJustPressed: OnAction1ButtonPress);
			AwsomeRewiredManager.Instance.Bind(BindingPair.UI_NavigateCancel, callOnJustPressed: OnAction2ButtonPress);
		}
		else
		{
			if (AwsomeRewiredManager.Exists)
            {
				AwsomeRewiredManager.Instance.Unbind(BindingPair.UI_NavigateSubmit, callbackPressed: OnAction1ButtonPress);
				AwsomeRewiredManager.Instance.Unbind(BindingPair.UI_NavigateCancel, callbackPressed: OnAction2ButtonPress);
			}
		}
    }
	private void OnControllerChange(ControllerType type)
    {
		// Only a joystick gets the submit and cancel bindings; any other controller unbinds them
		// and drops all highlights.
		if (type == ControllerType.Joystick)
        {
			SetListeners(true);
		}
        else
        {
			SetListeners(false);
			selectionState = SelectionState.Empty;
		}
	}
	private void Update()
	{
		GetInput();

		// Pad states only advance while a joystick is the active controller. CardPicking moves
		// over the cards held under this object.
		if (AwsomeRewiredManager.Instance.controllerType == ControllerType.Joystick)
        {
			switch (_selectionState)
			{
				case SelectionState.Empty:
					EmptyBehaviour();
					break;
				case SelectionState.CardPicking:
					// Cards are collected again every frame, so cards added or removed under this
					// object can be reached at once.
					CardPickingBehaviour(GetComponentsInChildren<UICard>());
					break;
				case SelectionState.SlotPicking:
					SlotPickingBehaviourFromPadInput();
					break;
			}
		}
		
	}

	private void GetInput()
	{
		_direction = AwsomeRewiredManager.Instance.moveAxis.normalized;

		if (_direction.magnitude > 0.05f)
		{
			// Unscaled time keeps the hold timer running even with Time.timeScale at 0.
			_lastDirectionInputTime += Time.unscaledDeltaTime;
		}
		else
		{
			// remove all timers
			_currentTime = 0f;
			_lastDirectionInputTime = 0f;
		}

		_beginSelecting = _lastDirectionInputTime < _beginTimeToChangeSelection;
	}

	private void OnAction1ButtonPress(InputActionEventData eventData)
	{
		Logger.Log("OnAction1ButtonPress");
		// Submit advances Empty to CardPicking to SlotPicking; in SlotPicking it reports the pair
		// and returns to Empty, which clears every highlight.
		switch (_selectionState)
		{
			case SelectionState.Empty:
				selectionState = SelectionState.CardPicking;
				break;
			case SelectionState.CardPicking:
				selectionState = SelectionState.SlotPicking;
				break;
			case SelectionState.SlotPicking:
				OnSlotSelectionChoose?.Invoke(_highlightedSlot, _selectedCard);
				selectionState = SelectionState.Empty;
				break;
		}
	}

	private void OnAction2ButtonPress(InputActionEventData eventData)
	{
		// Cancel steps back one state; in Empty it does nothing.
		switch (_selectionState)
		{
			case SelectionState.CardPicking:
				selectionState = SelectionState.Empty;
				break;
			case SelectionState.SlotPicking:
				selectionState = SelectionState.CardPicking;
				break;
		}
	}

	private void EmptyBehaviour()
	{
		// Tilting the stick only switches state here; the first card is highlighted on the next
		// Update.
		if (_direction.magnitude > 0.1f)
		{
			selectionState = SelectionState.CardPicking;
		}
	}

	private void CardPickingBehaviour(UICard[] _cards)
	{
		if (_direction.magnitude > 0.1f && _highlightedCard == null)
		{
			// The first card found under this object becomes the start point; the step check below
			// can move on from it in the same frame.
			_highlightedCard = _cards[0];
			_highlightedCard.Highlight();
		}

		if (_direction.magnitude > 0.1f && _highlightedCard != null)
		{
			var found = FindNearest(_highlightedCard.transform as RectTransform, _cards, _direction);

			// Example with a push starting at t = 10 s: the first step fires at once because
			// _currentTime is 0, the next at about 10.6 s when both the hold and the gap pass 0.6
			// s, then one every 0.1 s.
			float timeToChange = _beginSelecting ? _beginTimeToChangeSelection : _timeToChangeSelection;

			if ((found != null) && (Time.unscaledTime - _currentTime > timeToChange))
			{
				_currentTime = Time.unscaledTime;
				HighlightCard(found);
			}
		}
	}

	private void HighlightCard(UICard card)
	{
		_highlightedCard.Deselect();
		_highlightedCard = card;
		_highlightedCard.Highlight();
	}

	private void SlotPickingBehaviourFromPadInput()
	{
		if (_highlightedSlot == null)
		{
			// With no slot highlighted, the first slot passed to Init is highlighted even without
			// stick input.
			_highlightedSlot = _slots[0];
			_highlightedSlot.Highlight();
		}

		if (_direction.magnitude > 0.1f)
		{
			var found = FindNearest(_highlightedSlot.transform as RectTransform, _slots, _direction);

			if (found != null && (Time.unscaledTime - _currentTime > _timeToChangeSelection))
			{
				_currentTime = Time.unscaledTime;

				_highlightedSlot.Deselect();
				_highlightedSlot = found;
				_highlightedSlot.Highlight();
			}
		}
		OnSlotHighlighted?.Invoke(_highlightedSlot.slotCategory);
	}

	/// <summary>
	/// Turns dir into the rect's local space, takes the edge point in that direction back to world
	/// space, and scores each candidate ahead of it (positive dot) by dot over squared distance,
	/// that is the cosine of its angle over its distance. Example with dir (1, 0): a center at
	/// (100, 0) from the edge point scores 100/10000 = 0.01 and one at (200, 0) scores 0.005, so
	/// the nearer wins. Returns default when nothing is ahead.
	/// </summary>
	public T FindNearest<T>(RectTransform fromTransform, T[] components, Vector3 dir) where T : MonoBehaviour
	{
		dir = dir.normalized;
		Vector3 localDir = Quaternion.Inverse(fromTransform.rotation) * dir;
		Vector3 pointOnFromRect = fromTransform.TransformPoint(GetPointOnRectEdge(fromTransform, localDir));

		float maxScore = Mathf.NegativeInfinity;
		T nearest = default;
		for (int i = 0; i < components.Length; i++)
		{
			var comp = components[i];
			RectTransform toTransform = comp.transform as RectTransform;
			// Candidates without a RectTransform are measured from their pivot.
			Vector3 compCenter = toTransform != null ? (Vector3)toTransform.rect.center : Vector3.zero;

			Vector3 pointOnToRect = comp.transform.TransformPoint(compCenter);

			Vector3 toPoint = pointOnToRect - pointOnFromRect;

			float dot = Vector3.Dot(dir, toPoint);
			// For a rect with positive size and scale, the starting element's own center lies
			// behind its edge point, so it is skipped here.
			if (dot > 0)
			{
				float score = dot / toPoint.sqrMagnitude;

				if (score > maxScore)
				{
					maxScore = score;
					nearest = comp;
				}
			}
		}

		return nearest;
	}

	/// <summary>
	/// Scales dir so its larger component is ±1 and steps that far across half the rect from its
	/// center, which lands on the border. Example: dir (0.6, 0.8) on a 200 × 100 rect centred at 0
	/// becomes (0.75, 1) and gives (75, 50), on the top edge; a zero dir gives the center.
	/// </summary>
	private static Vector3 GetPointOnRectEdge(RectTransform rect, Vector2 dir)
	{
		if (rect == null) return Vector3.zero;
		if (dir != Vector2.zero) dir /= Mathf.Max(Mathf.Abs(dir.x), Mathf.Abs(dir.y));
		dir = rect.rect.center + Vector2.Scale(rect.rect.size, dir * 0.5f);
		return dir;
	}

	public enum SelectionState
    {
		Empty,
		CardPicking,
		SlotPicking
    }
}
