/*
 * Floating on-screen joystick: a press shows the base and stick at the pointer, then each frame
 * the stick follows the pointer within m_dragRadius. axisValues holds the pointer's offset from
 * the base, scaled by that radius. A release by the owning pointer hides both graphics, recenters
 * the base in the parent rectangle and zeroes the axes.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AwsomeUIJoystick : MonoBehaviour , IPointerDownHandler, IPointerUpHandler
{
    private Canvas _canvas;

    [SerializeField]
    private float m_dragRadius = 100.0f;
    protected Canvas canvas
    {
        get
        {
            if (_canvas == null)
            {
                _canvas = GetComponentInParent<Canvas>();
            }
            return _canvas;
        }
    }

    /// <summary>
    /// Non-null while a pointer holds the joystick; Update uses it as the signal to keep tracking.
    /// </summary>
    PointerEventData m_pointer;

    private RectTransform _rectTransform;

    // -1 and 1
    private Vector2 m_currentAxisValues = Vector2.zero;
    public Vector2 axisValues
    {
        get
        {
            return m_currentAxisValues;
        }
    }

    protected RectTransform rectTransform
    {
        get
        {
            if(_rectTransform == null)
            {
                _rectTransform = transform as RectTransform;
            }
            return _rectTransform;
        }
    }

    public RectTransform stickTransform;
    public RectTransform baseTransform;

    private Vector2 _localpoint;
    protected Vector2 localPoint
    {
        get
        {
            // Converts Input.mousePosition into this transform's local space, using the parent
            // canvas camera.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, Input.mousePosition, canvas.worldCamera, out _localpoint);
            return _localpoint;
        }
    }

    public float scaleFactor = 1.0f;

    private void Awake()
    {
        ResetControlState();
    }

    protected void Update()
    {
        if (m_pointer != null)
        {
            TweakControl(m_pointer.position);
        }
    }

    protected void TweakControl(Vector2 touchPosition)
    {
		Vector2 basePos = new Vector2(baseTransform.localPosition.x, baseTransform.localPosition.y);
        Vector2 movePosition = localPoint - basePos;
        
        // Compares squared lengths to avoid a square root; for example, with radius 100, an offset
        // of (300, 400) is normalized to (0.6, 0.8) and the stick is drawn 100 units from the
        // base.
        if (movePosition.sqrMagnitude > m_dragRadius * m_dragRadius)
        {
            movePosition.Normalize();
            
            stickTransform.localPosition = basePos + movePosition * m_dragRadius;
        }
        else
        {
            stickTransform.localPosition = localPoint;
            // Inside the radius, the offset is scaled down; for example, (30, 40) gives axes of
            // (0.3, 0.4).
            movePosition /= m_dragRadius;
        }
        
        m_currentAxisValues = movePosition;
    }

    protected virtual void ResetControlState()
    {
        m_pointer = null;
        
        baseTransform.gameObject.SetActive(false);
        stickTransform.gameObject.SetActive(false);
        // Parks the hidden base at half the parent's width and height as an anchored position;
        // this needs a RectTransform parent, and both transforms must be assigned before Awake
        // calls this method.
        baseTransform.anchoredPosition = new Vector2((transform.parent.transform as RectTransform).rect.width * 0.5f, (transform.parent.transform as RectTransform).rect.height * 0.5f);
        
        m_currentAxisValues = Vector2.zero;
        // The next press may come from any finger.
        currentTouchID = -1;
    }


    private int currentTouchID = -1;


    public void OnPointerDown(PointerEventData eventData)
    {
        // While one pointer holds the joystick, later presses are ignored.
        if (m_pointer != null)
        {
            return;
        }

        if(currentTouchID == -1)
            currentTouchID = eventData.pointerId;

        if (currentTouchID != eventData.pointerId)
        {
            return;
        }


        m_pointer = eventData;
        
        baseTransform.gameObject.SetActive(true);
        stickTransform.gameObject.SetActive(true);
        // Base and stick start at the same local point, so the axes read zero until the pointer
        // moves.
        baseTransform.localPosition = stickTransform.localPosition = localPoint;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Only the pointer that holds the stick resets the control.
        if (eventData.pointerId != currentTouchID)
        {
            return;
        }

        ResetControlState();
    }
}
