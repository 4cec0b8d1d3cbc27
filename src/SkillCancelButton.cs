/*
 * A cancel area for skill use. Hovering it sets static flags, and on each Rewired input source
 * update the hover state is written into custom controller 0's CancelButton. Block reports once
 * whether the pointer entered since the last Show, then clears that flag and hides the button. The
 * static members act on the instance that woke last.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Rewired;

public class SkillCancelButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{

    /// <summary>
    /// Set in Awake; Hide, Show and Block need an instance to have woken first.
    /// </summary>
    private static SkillCancelButton _this;
    public Transform cButton;
    public Image[] ChangeColors;
    public Color32 NormalColor = new Color32(185, 34, 34, 255);
    public Color32 ActiveColor = new Color32(185, 34, 34, 255);
    /// <summary>
    /// _Block latches when the pointer enters and is cleared by Show, by reading Block and by
    /// releasing the cancel action; _uBlock simply follows the hover.
    /// </summary>
    protected static bool _Block = false;
    protected static bool _uBlock = false;

    private CustomController _customController;
    private CustomController customController {
        get {
            // Found the first time it is needed and kept after that.
            if( _customController == null)
                _customController = ReInput.controllers.GetController<CustomController>(0);
            return _customController;
        }
    }
    

    void Awake()
    {
        _this = this;
        Hide();
    }

    void Start () {
        // Only the release callback is bound; releasing the cancel action clears the latch.
        Singleton<AwsomeRewiredManager>.Instance.Bind(GameInputActionType.CancelButton, null, null, CallbackOnRelease);
	}

    public static void Hide() { _this.cButton.gameObject.SetActive(false); }
    public static void Show() { _this.cButton.gameObject.SetActive(true); _Block = false; foreach(Image i in _this.ChangeColors) i.color = _this.NormalColor; }
    /// <summary>
    /// Reading this returns the latched value, then resets it and hides the button, so a second
    /// read returns false.
    /// </summary>
    public static bool Block { get { bool r = _Block; _Block = false; Hide(); return r; } }

    public void OnPointerEnter(PointerEventData eventData)
    {
        _uBlock = true;
        _Block = true;
        foreach (Image i in ChangeColors) i.color = ActiveColor;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        _uBlock = false;
        foreach (Image i in ChangeColors) i.color = NormalColor;
    }

    private void OnEnable()
    {
        // Removed in OnDisable, so the static event stops calling this object while it is
        // disabled.
        ReInput.InputSourceUpdateEvent += OnInputSourceUpdate;
    }

    private void OnDisable()
    {
        ReInput.InputSourceUpdateEvent -= OnInputSourceUpdate;
    }

    private void OnInputSourceUpdate()
    {
        // Written on every input update, so the virtual button stays pressed for as long as the
        // pointer hovers.
        customController.SetButtonValue((int)CustomControllerMap.CancelButton, _uBlock);
    }

    public void CallbackOnRelease(InputActionEventData eventData)
    {
        _Block = false;
    }

}
