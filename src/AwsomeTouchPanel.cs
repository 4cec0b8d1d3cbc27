/*
 * Forwards pointer events on a UI panel to optional delegates and reports changes in two-finger
 * pinch distance through OnZoom. Pointer down and up set pressing, and only while it is set does
 * Update look at touches, so a pinch counts only after a pointer has gone down on this panel.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

// this class detects zooming movement on the panel via UnityEngine.EventSystems.PointerEventData
public class AwsomeTouchPanel : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    RectTransform _rectTransform;

    public Action<PointerEventData> OnClick;
    public Action<PointerEventData> OnUp;
    public Action<PointerEventData> OnDown;
    public Action<PointerEventData> OnEnter;
    public Action<PointerEventData> OnExit;
    public Action<float> OnZoom;

    protected RectTransform rectTransform
    {
        get
        {
            if (_rectTransform == null)
            {
                _rectTransform = transform as RectTransform;
            }
            return _rectTransform;
        }
    }

    /// <summary>
    /// Pinch deltas are multiplied by currentResolution.width divided by this value.
    /// </summary>
    private float screenWidthReference = 1920f;
    
    protected Vector2 lastTochZeroPosition = Vector2.zero;
    protected Vector2 lastTochOnePosition = Vector2.zero;
    
    private bool pressing;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (OnClick != null)
        {
            OnClick(eventData);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (OnDown != null)
        {
            OnDown(eventData);
        }
        // Set after the listener runs and cleared only on pointer up, so it stays true if the
        // pointer leaves the panel before lifting.
        pressing = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (OnUp != null)
        {
            OnUp(eventData);
        }
        pressing = false;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (OnEnter != null)
        {
            OnEnter(eventData);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (OnExit != null)
        {
            OnExit(eventData);
        }
    }

    void Update()
    {
        if (pressing)
        {
            CheckZoom();
        }
    }

    private void CheckZoom()
    {
        // Exactly two touches are required; one or three touches give no zoom.
        if (Input.touchCount == 2)
        {
            float screenScale = Screen.currentResolution.width / screenWidthReference;
            
            // store both touches
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // find the position in the previous frame of each touch
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // find the magnitude of the vector (the distance) between the touches in each frame
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // find the difference in the distances between each frame
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            if (OnZoom != null)
            {
                OnZoom(deltaMagnitudeDiff * screenScale);
            }
        }
    }
}
