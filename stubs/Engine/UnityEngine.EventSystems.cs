// Stand-in for Unity's uGUI event system (UnityEngine.EventSystems): the EventSystem, pointer event data and the
// pointer handler interfaces that components implement.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        /// <summary>Stand-in only: what IsPointerOverGameObject answers (no UI raycasts are made).</summary>
        public bool pointerOverGameObject;

        protected virtual void OnEnable() { current = this; }

        /// <summary>
        /// Disabling the current system leaves current null, while Unity falls back to another
        /// enabled EventSystem if one remains.
        /// </summary>
        protected virtual void OnDisable()
        {
            if (current == this) current = null;
        }

        public bool IsPointerOverGameObject() { return pointerOverGameObject; }
    }

    public abstract class AbstractEventData
    {
    }

    public class BaseEventData : AbstractEventData
    {
        /// <summary>
        /// The event system argument is dropped here; Unity keeps it for the event data's selected
        /// object and current input module.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public int pointerId;
        public Vector2 position;
        public Vector2 delta;
        public GameObject pointerDrag;

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public abstract class BaseInputModule : UIBehaviour
    {
    }

    public abstract class PointerInputModule : BaseInputModule
    {
        public const int kMouseLeftId = -1;
        public const int kMouseRightId = -2;
        public const int kMouseMiddleId = -3;
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
}
