/*
 * Owns the virtual controller UI and routes Rewired input for player 0 to registered game
 * callbacks. Awake hides every child button and subscribes three Rewired delegates for each action
 * listed in CallbackActionsStorer.actions. When an event fires, the matching delegate looks up the
 * callbacks stored for that action ID and invokes them in order. Bind stores callbacks and shows
 * the child button whose actionID matches; Unbind and UnbindAll remove callbacks and hide the
 * button once the action has none left. Each frame, Update tracks the last active controller type
 * and raises OnControllerTypeChange when it changes.
 */
using Rewired;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class AwsomeRewiredManager : Singleton<AwsomeRewiredManager>
{
    /// <summary>
    /// Raised with the new type only when the last active controller type differs from the stored
    /// one.
    /// </summary>
    public Action<ControllerType> OnControllerTypeChange;

    CanvasGroup _canvasGroup;
    /// <summary>
    /// Reused buffer for the directional stick value, so every directional callback in one event
    /// receives the same value.
    /// </summary>
    Vector2 _directionStick;
    AwsomeRewiredButton[] _awsomeButtons;

    Rewired.Player _player;
    CustomController _customController;
    ControllerMap _customControllerMap;
    List<ActionElementMap> _buttonMaps;
    
    CallbackActionsStorer _callBackStorer;

    Vector2 _moveAxis;
    
    [SerializeField] bool useVirtualJoystick = false;
    [SerializeField] bool useDebugRaycast = false;

    /// <summary>
    /// Static, so all instances share the last seen controller type.
    /// </summary>
    static ControllerType _controllerTypeUsed = ControllerType.Keyboard;
    
    #region Variables

    CanvasGroup canvasGroup
    {
        get
        {
            if (_canvasGroup == null)
            {
                _canvasGroup = GetComponent<CanvasGroup>();
            }
            return _canvasGroup;
        }
    }

    AwsomeRewiredButton[] awsomeButtons
    {
        get
        {
            if (_awsomeButtons == null)
            {
                // Collected once, so buttons added under this object later are not found; by
                // default, GetComponentsInChildren skips inactive objects.
                _awsomeButtons = GetComponentsInChildren<AwsomeRewiredButton>();
            }
            return _awsomeButtons;
        }
    }

    public Rewired.Player player
    {
        get
        {
            if (_player == null)
            {
                _player = ReInput.players.GetPlayer(0);
            }
            return _player;
        }
    }

    public CustomController customController
    {
        get
        {
            if (_customController == null)
            {
                // Cached after the first call; this needs player 0 to have a custom controller at
                // index 0.
                _customController = player.controllers.GetController<CustomController>(0);
            }
            return _customController;
        }
    }

    public bool active
    {
        set
        {
            canvasGroup.interactable = canvasGroup.blocksRaycasts = value;
            canvasGroup.alpha = value ? 1 : 0;
        }
    }

    public ControllerMap customControllerMap
    {
        get
        {
            if (_customControllerMap == null)
            {
                const int categoryId = 0; // the Default category
                const int layoutID = 0; // the Default layout
                // The buttons build their element lookups from this map, so it must resolve before
                // any button's actionID is read.
                _customControllerMap = player.controllers.maps.GetMap(customController, categoryId, layoutID);
            }
            return _customControllerMap;
        }
    }

    public List<ActionElementMap> buttonMaps
    {
        get
        {
            if (_buttonMaps == null)
            {
                // A copy taken once, so later edits to the controller map are not reflected.
                _buttonMaps = new List<ActionElementMap>(customControllerMap.ButtonMaps);
            }
            return _buttonMaps;
        }
    }

    CallbackActionsStorer callBackStorer
    {
        get
        {
            if (_callBackStorer == null)
            {
                _callBackStorer = new CallbackActionsStorer();
            }
            return _callBackStorer;
        }
    }

    public Vector2 moveAxis
    {
        get
        {
            // Axes 0 and 2 are read fresh on every get, and the returned Vector2 is a copy of the
            // shared field.
            _moveAxis.x = player.GetAxis(0);
            _moveAxis.y = player.GetAxis(2);

            return _moveAxis;
        }
    }

    public ControllerType controllerType
    {
        get
        {
            return _controllerTypeUsed;
        }
        private set
        {
            // Equal values are ignored, so listeners and the log see only real switches.
            if (_controllerTypeUsed != value)
            {
                _controllerTypeUsed = value;
                if (OnControllerTypeChange != null)
                {
                    OnControllerTypeChange(_controllerTypeUsed);
                }
                Logger.Log("controllerTypeUsed: " + _controllerTypeUsed.ToString());
            }
        }
    }
    #endregion

	void Awake()
    {
        // Every button starts hidden; only Bind makes one visible.
        for (int i = 0; i < awsomeButtons.Length; i++)
        {
            awsomeButtons[i].active = false;
        }

        InitializeCallbacks();
    }

    void InitializeCallbacks()
    {
        const UpdateLoopType updateLoopType = UpdateLoopType.Update;
        for (int i = 0; i < CallbackActionsStorer.actions.Length; i++)
        {
            int actionID = CallbackActionsStorer.actions[i];
            // Each listed action gets all three event kinds, so n actions add 3n delegates to
            // player 0 during the Update loop.
            player.AddInputEventDelegate(CallbackJustPressed, updateLoopType, InputActionEventType.ButtonJustPressed, actionID);
            player.AddInputEventDelegate(CallbackJustReleased, updateLoopType, InputActionEventType.ButtonJustReleased, actionID);
            player.AddInputEventDelegate(CallbackDirectional, updateLoopType, InputActionEventType.AxisActive, actionID);
        }
    }

    public void Bind(int actionID, Sprite spriteIcon = null, Action<InputActionEventData> callOnJustPressed = null, Action<InputActionEventData> callOnJustReleased = null,Action<InputActionEventData, Vector2> callbackPressed = null, bool isDirectional = false)
    {
        // If a callback is already stored for its kind, Bind returns at once and skips any later
        // callbacks and the button setup below, so repeating Bind with the same arguments changes
        // nothing.
        if (callOnJustPressed != null)
        {
            if (callBackStorer.ContainsKey(actionID, CallbackActionsStorer.CallbackType.ButtonJustPressed, callOnJustPressed))
            {
                return;
            }
            callBackStorer.justPressedCallbacks[actionID].Add(callOnJustPressed);
        }
        if (callOnJustReleased != null)
        {
            if (callBackStorer.ContainsKey(actionID, CallbackActionsStorer.CallbackType.ButtonJustReleased, callOnJustReleased))
            {
                return;
            }
            callBackStorer.releasedCallbacks[actionID].Add(callOnJustReleased);
        }
        if (callbackPressed != null)
        {
            if (callBackStorer.ContainsKey(actionID, callbackPressed))
            {
                return;
            }
            callBackStorer.directionalCallbacks[actionID].Add(callbackPressed);
        }

        // The button is matched through the action that its buttonID map points to; if several
        // buttons match, only the first is set up.
        AwsomeRewiredButton button = GetButtonWithId(actionID);
        if (button != null)
        {
            // A null sprite leaves the current icon in place, because iconSprite ignores null.
            button.iconSprite = spriteIcon;
            button.isDirectional = isDirectional;
            // Showing the button also resets its color to normalColor.
            button.active = true;
        }
    }

    public void Unbind(int actionID, Action<InputActionEventData> callbackPressed = null, Action<InputActionEventData> callbackReleased = null, Action<InputActionEventData, Vector2> callbackDirection = null)
    {
        // Each callback is removed only if present; a callback that was never bound is skipped
        // without error.
        if (callbackPressed != null)
        {
            if (callBackStorer.justPressedCallbacks[actionID].Contains(callbackPressed))
            {
                callBackStorer.justPressedCallbacks[actionID].Remove(callbackPressed);
                callbackPressed = null;
            }
        }
        if (callbackReleased != null)
        {
            if (callBackStorer.releasedCallbacks[actionID].Contains(callbackReleased))
            {
                callBackStorer.releasedCallbacks[actionID].Remove(callbackReleased);
                callbackReleased = null;
            }
        }
        if (callbackDirection != null)
        {
            if (callBackStorer.directionalCallbacks[actionID].Contains(callbackDirection))
            {
                callBackStorer.directionalCallbacks[actionID].Remove(callbackDirection);
                callbackDirection = null;
            }
        }

        // The button is hidden only once IsActionEmpty reports no callbacks left for the action,
        // so one remaining subscriber keeps it visible.
        if (callBackStorer.IsActionEmpty(actionID))
        {
            AwsomeRewiredButton button = GetButtonWithId(actionID);
            if (button != null)
            {
                button.active = false;
            }
        }
    }

    public void UnbindAll()
    {
        for (int i = 0; i < awsomeButtons.Length; i++)
        {
            // The action is read through each button's map, so only actions that have a button
            // under this object are cleared; other storer entries keep their callbacks.
            int actionID = awsomeButtons[i].actionID;
            if (callBackStorer.justPressedCallbacks.ContainsKey(actionID))
            {
                callBackStorer.justPressedCallbacks[actionID].Clear();
            }
            if (callBackStorer.releasedCallbacks.ContainsKey(actionID))
            {
                callBackStorer.releasedCallbacks[actionID].Clear();
            }
            if (callBackStorer.directionalCallbacks.ContainsKey(actionID))
            {
                callBackStorer.directionalCallbacks[actionID].Clear();
            }
            if (callBackStorer.IsActionEmpty(actionID))
            {
                AwsomeRewiredButton button = GetButtonWithId(actionID);
                if (button != null)
                {
                    button.active = false;
                }
            }
        }

        SkillCancelButton.Hide();
    }

    void CallbackJustPressed(InputActionEventData eventData)
    {
        // Callbacks run in the order they were bound.
        List<Action<InputActionEventData>> list = callBackStorer.justPressedCallbacks[eventData.actionId];
        for (int i = 0; i < list.Count; i++)
        {
            list[i].Invoke(eventData);
        }
    }

    void CallbackJustReleased(InputActionEventData eventData)
    {
        List<Action<InputActionEventData>> list = callBackStorer.releasedCallbacks[eventData.actionId];
        for (int i = 0; i < list.Count; i++)
        {
            list[i].Invoke(eventData);
        }
    }

    void CallbackDirectional(InputActionEventData eventData)
    {
        // Axes 4 and 5 are read when the event arrives rather than taken from eventData, so every
        // directional callback gets the same Vector2 for this event.
        _directionStick.x = player.GetAxis(4);
        _directionStick.y = player.GetAxis(5);
        List<Action<InputActionEventData, Vector2>> list = callBackStorer.directionalCallbacks[eventData.actionId];
        for (int i = 0; i < list.Count; i++)
        {
            list[i].Invoke(eventData, _directionStick);
        }
    }

    AwsomeRewiredButton GetButtonWithId(int actionID)
    {
        for (int i = 0; i < awsomeButtons.Length; i++)
        {
            // Linear search in child order; the first button bound to the action is returned.
            if (awsomeButtons[i].actionID == actionID)
            {
                return awsomeButtons[i];
            }
        }
        return null;
    }

    void OnValidate()
    {
        // Lets the inspector toggle show or hide the whole virtual controller during editing.
        active = useVirtualJoystick;
    }

    void Update()
    {
        // Returns null until any controller has been used; in that case the stored type is kept.
        Controller lastActive = player.controllers.GetLastActiveController();
        if (lastActive != null)
            controllerType = lastActive.type;

        // Debug aid: on each left click, raycasts the UI under the mouse and logs the hit count
        // and the names of the hit objects.
        if (useDebugRaycast && Input.GetMouseButtonDown(0))
        {
            // Create pointer event
            if (m_Raycaster == null)
            {
                // Found once from the parents and reused; later clicks rely on both being found.
                m_Raycaster = GetComponentInParent<GraphicRaycaster>();
                m_EventSystem = GetComponentInParent<EventSystem>();
            }
            m_PointerEventData = new PointerEventData(m_EventSystem);
            m_PointerEventData.position = Input.mousePosition;

            // Raycast
            List<RaycastResult> results = new List<RaycastResult>();
            m_Raycaster.Raycast(m_PointerEventData, results);
            Logger.Log(results.Count);
            foreach (RaycastResult rr in results)
            {
                Debug.Log("Hit " + rr.gameObject.name);
            }
        }
    }

    UnityEngine.UI.GraphicRaycaster m_Raycaster;
    PointerEventData m_PointerEventData;
    EventSystem m_EventSystem;
}
