/*
 * Drives one on-screen virtual button, optionally with a draggable stick, and feeds its state into
 * a Rewired custom controller. Pointer handlers claim a single pointer, move the stick graphic
 * within radius of its stored origin and turn that offset into position. On every Rewired input
 * source update, the held flag and position are written to the controller elements whose maps
 * match buttonID and the two axis IDs. The manager shows or hides the button through active and
 * greys it out through interactable, and both paths call Restart to drop the finger and recenter
 * the stick. The stick origin is captured again whenever screen size or orientation changes.
 */
using Rewired;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class AwsomeRewiredButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    [Header("Button Color properties")]
    public Color normalColor;
    public Color pressedColor;
    public Color disabledColor;

    [Header("References")]
    public GameObject stickGameObject;

    public bool allowMouseControl = true;
    /// <summary>
    /// Maximum stick travel in world units, and also the divisor that maps a full-radius drag to a
    /// position of length 1.
    /// </summary>
    public int radius = 50;

    [Header("Rewired bindings")]
    [ActionIdPropertyAttribute(typeof(RewiredConsts.VirtualController.VirtualJoystick.Axis))]
	public int axisHorizontalID;
    [ActionIdPropertyAttribute(typeof(RewiredConsts.VirtualController.VirtualJoystick.Axis))]
    public int axisVerticalID;
    [ActionIdPropertyAttribute(typeof(RewiredConsts.VirtualController.VirtualJoystick.Button))]
    public int buttonID;

    [SerializeField] Image colorableImage;
    [SerializeField] Image icon;

	bool _active = false;
    Color _currentColor;

    CanvasGroup _canvasGroup;

    CustomController _customController;
	Dictionary<int, ActionElementMap> _actionsDataDict;

    Vector2 origAnchoredPosition;
    Vector3 origWorldPosition;
    Vector2 origScreenResolution;
    ScreenOrientation origScreenOrientation;

	/// <summary>
	/// Set only by a pointer down that passes the checks; while true, lastFingerId names the
	/// pointer that owns the button and the axes are written on each input update.
	/// </summary>
	[NonSerialized] bool hasFinger = false;
    [NonSerialized] int lastFingerId;

	public bool active
	{
		get { return _active; }
		
		set
		{
			_active = value;

            // Hiding sets alpha to 0 and stops raycasts, so an inactive button receives no pointer
            // events.
            canvasGroup.interactable = canvasGroup.blocksRaycasts = _active;
			canvasGroup.alpha = _active ? 1 : 0;

			if(!_active)
			{
				color = disabledColor;

                // Restart releases any held pointer, so the controller button reads false on the
                // next input update.
                Restart();
            }
			else
			{
				color = normalColor;
			}
		}
	}

    public bool interactable
    {
        set
        {
            // Ignored while hidden, so disabling interaction cannot turn raycasts back on for a
            // button the manager has hidden; alpha is not touched here.
            if (!active) { return;  }

            canvasGroup.interactable = canvasGroup.blocksRaycasts = value;

            if (value == false)
            {
                color = disabledColor;
                if (icon != null)
                {
                    icon.color = color;
                }

                Restart();
            }
            else
            {
                color = normalColor;
                if (icon != null)
                {
                    icon.color = color;
                }
            }
        }
    }

    public Sprite iconSprite
    {
        set
        {
            if(icon != null && value != null)
            {
                icon.sprite = value;
            }
        }
    }

    public int actionID
    {
        get
        {
            // Resolves buttonID to the Rewired action its map is bound to; the dictionary indexer
            // throws KeyNotFoundException if no map in the custom controller uses buttonID.
            return actionsDataDict[buttonID].actionId;
        }
    }

    public Color color
	{
        get
        {
            return _currentColor;
        }

        set
        {
            _currentColor = value;
            if (colorableImage != null)
            {
                colorableImage.color = _currentColor;
            }
        }
    }

    public bool isDirectional { get; set; }

    CanvasGroup canvasGroup
    {
        get
        {
            if(_canvasGroup == null)
            {
                _canvasGroup = GetComponent<CanvasGroup>();
            }
            return _canvasGroup;
        }
    }

	CustomController customController
	{
		get
		{
			if (_customController == null)
			{
				// Looked up once and cached; this needs a Rewired custom controller at index 0.
				_customController = ReInput.controllers.GetController<CustomController>(0);
			}
			return _customController;
		}
	}
    
    Dictionary<int, ActionElementMap> actionsDataDict
    {
        get
        {
            // Built once on first use and never rebuilt, so later changes to the IDs or the map
            // are not seen; Dictionary.Add throws if two matching maps share an
            // elementIdentifierId.
            if (_actionsDataDict == null)
            {
                _actionsDataDict = new Dictionary<int, ActionElementMap>();

                List<ActionElementMap> allMaps = new List<ActionElementMap>(AwsomeRewiredManager.Instance.customControllerMap.AllMaps);
                for (int i = 0; i < allMaps.Count; i++)
                {
                    ActionElementMap map = allMaps[i];
                    if (buttonID == map.elementIdentifierId || axisHorizontalID == map.elementIdentifierId || axisVerticalID == map.elementIdentifierId)
                    {
                        _actionsDataDict.Add(map.elementIdentifierId, map);
                    }
                }
            }
            return _actionsDataDict;
        }
    }

	/// <summary>
	/// Normalized stick offset, with length at most 1; zero while no finger holds the stick.
	/// </summary>
	public Vector2 position { get; private set; }

    // Custom Controller Methods
	void OnEnable()
	{
		ReInput.InputSourceUpdateEvent += OnInputSourceUpdate;
	}

	void OnDisable()
	{
		ReInput.InputSourceUpdateEvent -= OnInputSourceUpdate;
	}

	// Update the Custom Controller
	void OnInputSourceUpdate()
	{
        // Axes are written only while the button is held; on release, only the button element is
        // updated, to false.
        if (hasFinger)
        {
            customController.SetAxisValue(actionsDataDict[axisHorizontalID].elementIndex, position.x);
            customController.SetAxisValue(actionsDataDict[axisVerticalID].elementIndex, position.y);
        }
        customController.SetButtonValue(actionsDataDict[buttonID].elementIndex, hasFinger);
    }

	// Resets the stick and stores its origin again when the screen size or orientation changes
	void Update()
	{
        // Checked every frame; on the first frame origScreenResolution is (0,0), so the origin is
        // captured then.
        if (Screen.width != origScreenResolution.x || Screen.height != origScreenResolution.y || Screen.orientation != origScreenOrientation)
        {
            // Restart runs first so the stick is back at its old anchored position before that
            // position is stored as the new origin; before the first origin there is none to go
            // back to.
            if (origScreenResolution != Vector2.zero) Restart();
            StoreOrigValues();
        }
	}

    void Restart()
    {
        // Drops the held pointer, puts the stick back at the anchored position that
        // StoreOrigValues captured and zeroes position, so the next input update reports the
        // button as released.
        hasFinger = false;
        (stickGameObject.transform as RectTransform).anchoredPosition = origAnchoredPosition;
        position = Vector2.zero;
    }

    void StoreOrigValues()
    {
        origAnchoredPosition = (stickGameObject.transform as RectTransform).anchoredPosition;
        // OnDrag clamps against this world origin and UpdateValue measures from it, so it must be
        // refreshed whenever the layout moves the stick.
        origWorldPosition = stickGameObject.transform.position;
        origScreenResolution = new Vector2(Screen.width, Screen.height);
        origScreenOrientation = Screen.orientation;
    }

    // NORMALIZE POSITIONS :: Convert graphic world position into normalized position
    void UpdateValue(Vector3 value)
	{
        // Convert the world position of the graphic to a normalized position value
		Vector3 v = origWorldPosition - value;
        // Negating v.y here and v.x below makes position equal (value - origWorldPosition) /
        // radius; for example, with radius 50, a point 30 right of and 40 above the origin gives
        // (0.6, 0.8).
        v.y = -v.y;
        v /= radius;
		position = new Vector2(-v.x, v.y);
	}

	// This is fired when the button is pressed
	void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
	{
		// While one pointer holds the button, a second pointer is ignored.
		if (hasFinger) return;
		// With allowMouseControl off, presses from the three mouse buttons are dropped and only
		// touches count.
		if (!allowMouseControl && IsMousePointerId(eventData.pointerId)) return;
		color = pressedColor; // Change the button color
		hasFinger = true;
		lastFingerId = eventData.pointerId;
    }

	// This is fired when the button pressing is finished
	void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
	{
		// Only the pointer that pressed the button can release it.
		if (eventData.pointerId != lastFingerId) return;
		if (!allowMouseControl && IsMousePointerId(eventData.pointerId)) return;

		color = normalColor; // Change the button color

        Restart();
    }

	// This is fired while the button is dragged and moves the graphic
	void IDragHandler.OnDrag(PointerEventData eventData)
	{
		if (!hasFinger || eventData.pointerId != lastFingerId) return;
		// Non-directional buttons act as plain buttons: the stick stays put and position stays
		// zero.
		if(isDirectional == false) { return; }

        Vector3 v = new Vector3(eventData.position.x - origWorldPosition.x, eventData.position.y - origWorldPosition.y);

        // Magnitude clamping
        v = Vector3.ClampMagnitude(v, radius);

		// Move graphic using finger position
        Vector3 targetWorldPosition = origWorldPosition + v;
        stickGameObject.transform.position = targetWorldPosition;
        
        // Update Stick value
        UpdateValue(targetWorldPosition);
    }

    static bool IsMousePointerId(int id)
	{
		return id == PointerInputModule.kMouseLeftId || id == PointerInputModule.kMouseRightId || id == PointerInputModule.kMouseMiddleId;
	}
    
	void OnValidate()
	{
        // Unity calls this in the editor when inspector values change, so the image previews
        // normalColor.
        color = normalColor;
    }
}
