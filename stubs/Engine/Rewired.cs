// Stand-in for the Rewired input asset (Rewired, Rewired.Dev, Rewired.ComponentControls): player 0,
// the on-screen custom controller 0 (the VirtualJoystick of src/RewiredConsts) mapped to the game's
// actions, and input-event delegates fired by the frame loop (EngineLoop.BeforeUpdate: first
// ReInput.InputSourceUpdateEvent, then the delegates). An action's value is the largest (by size)
// of its mapped controller elements and of the host's typed input.
// Stand-in only: ReInput.StandIn.Press(actionId) / Release(actionId) / SetAxis(actionId, value)
// hold the typed input, a pad (the last active controller once used); ReInput.StandIn.Reset()
// clears all Rewired state (tests).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
    public enum InputActionEventType { ButtonJustPressed, ButtonJustReleased, AxisActive }
    public enum UpdateLoopType { Update }
    public enum ControllerType { Keyboard, Joystick, Custom }

    public struct InputActionEventData
    {
        public int actionId;
    }

    public interface IControllerTemplate { }
    public interface IControllerTemplateElement { }
    public interface IControllerTemplateAxis : IControllerTemplateElement { }

    public class ActionIdPropertyAttribute : PropertyAttribute
    {
        public ActionIdPropertyAttribute(Type type) { }
    }

    /// <summary>Binds one element of a controller to one action.</summary>
    public class ActionElementMap
    {
        public int actionId { get; }
        public int elementIdentifierId { get; }
        public int elementIndex { get; }
        internal readonly bool isButton;

        internal ActionElementMap(int actionId, int elementIdentifierId, int elementIndex, bool isButton)
        {
            this.actionId = actionId;
            this.elementIdentifierId = elementIdentifierId;
            this.elementIndex = elementIndex;
            this.isButton = isButton;
        }
    }

    public class ControllerMap
    {
        internal readonly List<ActionElementMap> maps = new List<ActionElementMap>();
        public IEnumerable<ActionElementMap> AllMaps { get { return maps; } }
        public IEnumerable<ActionElementMap> ButtonMaps { get { return maps.FindAll(m => m.isButton); } }
    }

    public abstract class Controller
    {
        public ControllerType type { get; }
        internal Controller(ControllerType type) { this.type = type; }
    }

    /// <summary>The pad whose presses and stick the host types (ReInput.StandIn).</summary>
    internal class TypedPad : Controller
    {
        internal TypedPad() : base(ControllerType.Joystick) { }
    }

    /// <summary>Elements addressed by index: axes 0..3, buttons 0..7 (see ReInput.BuildMap).</summary>
    public class CustomController : Controller
    {
        internal readonly float[] axes = new float[4];
        internal readonly bool[] buttons = new bool[8];

        internal CustomController() : base(ControllerType.Custom) { }

        public void SetAxisValue(int index, float value) { axes[index] = value; if (value != 0) ReInput.lastActive = this; }
        public void SetButtonValue(int index, bool value) { buttons[index] = value; if (value) ReInput.lastActive = this; }
    }

    public class Player
    {
        struct EventDelegate
        {
            public Action<InputActionEventData> callback;
            public InputActionEventType type;
            public int actionId;
        }

        public readonly ControllerHelper controllers = new ControllerHelper();
        readonly List<EventDelegate> delegates = new List<EventDelegate>();
        readonly Dictionary<int, float> lastValues = new Dictionary<int, float>();

        public float GetAxis(int actionId) { return ReInput.ActionValue(actionId); }

        public void AddInputEventDelegate(Action<InputActionEventData> callback, UpdateLoopType updateLoop, InputActionEventType eventType, int actionId)
        {
            delegates.Add(new EventDelegate { callback = callback, type = eventType, actionId = actionId });
        }

        /// <summary>Fires the delegates from this frame's values against the last frame's.</summary>
        internal void Process()
        {
            var values = new Dictionary<int, float>();
            var snapshot = delegates.ToArray();
            foreach (var d in snapshot)
            {
                if (!values.ContainsKey(d.actionId)) values[d.actionId] = ReInput.ActionValue(d.actionId);
            }
            foreach (var d in snapshot)
            {
                float now = values[d.actionId];
                lastValues.TryGetValue(d.actionId, out float before);
                bool fire = d.type == InputActionEventType.ButtonJustPressed ? before == 0 && now != 0
                    : d.type == InputActionEventType.ButtonJustReleased ? before != 0 && now == 0
                    : now != 0;
                if (fire) d.callback(new InputActionEventData { actionId = d.actionId });
            }
            foreach (var v in values) lastValues[v.Key] = v.Value;
        }

        public class ControllerHelper
        {
            public readonly MapHelper maps = new MapHelper();

            public T GetController<T>(int controllerId) where T : Controller
            {
                return ReInput.controllers.GetController<T>(controllerId);
            }

            /// <summary>The controller that gave input last: the on-screen one or the typed pad; null before any.</summary>
            public Controller GetLastActiveController() => ReInput.lastActive;

            public class MapHelper
            {
                /// <summary>Only the custom controller's map in the Default category and layout (0, 0) exists.</summary>
                public ControllerMap GetMap(Controller controller, int categoryId, int layoutId)
                {
                    return controller == ReInput.customController && categoryId == 0 && layoutId == 0 ? ReInput.customMap : null;
                }
            }
        }
    }

    public static class ReInput
    {
        public static event Action InputSourceUpdateEvent;
        public static readonly PlayerHelper players = new PlayerHelper();
        public static readonly ControllerHelper controllers = new ControllerHelper();

        internal static CustomController customController = new CustomController();
        internal static Controller lastActive;
        static readonly TypedPad pad = new TypedPad();
        internal static readonly ControllerMap customMap = BuildMap();
        static Player player0;
        static readonly Dictionary<int, float> typed = new Dictionary<int, float>();

        static ReInput()
        {
            EngineLoop.BeforeUpdate += Tick;
        }

        /// <summary>
        /// The VirtualJoystick of RewiredConsts: axis elements 0..3 (left x, left y, right x, right y)
        /// drive the actions 0, 2, 4, 5; button elements 4..10 (ACTION1..4, MENU, SELECT, ACTION5)
        /// drive 7, 8, 6, 9, 10, 11, 12; button element 11, the skill cancel zone
        /// (CustomControllerMap.CancelButton), drives 13 (GameInputActionType.CancelButton).
        /// An element's index counts the elements of its kind.
        /// </summary>
        static ControllerMap BuildMap()
        {
            var map = new ControllerMap();
            int[] axisActions = { 0, 2, 4, 5 };
            int[] buttonActions = { 7, 8, 6, 9, 10, 11, 12, 13 };
            for (int i = 0; i < axisActions.Length; i++) map.maps.Add(new ActionElementMap(axisActions[i], i, i, false));
            for (int i = 0; i < buttonActions.Length; i++) map.maps.Add(new ActionElementMap(buttonActions[i], 4 + i, i, true));
            return map;
        }

        internal static float ActionValue(int actionId)
        {
            float value = 0;
            foreach (var m in customMap.maps)
            {
                if (m.actionId != actionId) continue;
                float v = m.isButton ? (customController.buttons[m.elementIndex] ? 1 : 0) : customController.axes[m.elementIndex];
                if (Math.Abs(v) > Math.Abs(value)) value = v;
            }
            if (typed.TryGetValue(actionId, out float t) && Math.Abs(t) > Math.Abs(value)) value = t;
            return value;
        }

        static void Tick()
        {
            InputSourceUpdateEvent?.Invoke();
            player0?.Process();
        }

        public class PlayerHelper
        {
            /// <summary>Player 0 is the only player.</summary>
            public Player GetPlayer(int playerId)
            {
                if (playerId != 0) return null;
                return player0 ?? (player0 = new Player());
            }
        }

        public class ControllerHelper
        {
            /// <summary>The custom controller 0 is the only controller.</summary>
            public T GetController<T>(int controllerId) where T : Controller
            {
                return controllerId == 0 ? customController as T : null;
            }
        }

        /// <summary>Stand-in only: the host's typed input, another source of action values.</summary>
        public static class StandIn
        {
            public static void Press(int actionId) { typed[actionId] = 1; lastActive = pad; }
            public static void Release(int actionId) { typed.Remove(actionId); }
            public static void SetAxis(int actionId, float value) { typed[actionId] = value; if (value != 0) lastActive = pad; }

            public static void Reset()
            {
                typed.Clear();
                lastActive = null;
                player0 = null;
                customController = new CustomController();
                InputSourceUpdateEvent = null;
            }
        }
    }
}

namespace Rewired.Dev
{
    [AttributeUsage(AttributeTargets.Field)]
    public class ActionIdFieldInfoAttribute : Attribute
    {
        public string categoryName;
        public string friendlyName;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class PlayerIdFieldInfoAttribute : Attribute
    {
        public string friendlyName;
    }
}

namespace Rewired.ComponentControls
{
    public class TouchInteractable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class TouchButton : TouchInteractable { }
    public class TouchRegion : TouchInteractable { }
}
