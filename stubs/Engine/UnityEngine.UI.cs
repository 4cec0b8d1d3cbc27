// Stand-in for Unity's uGUI (UnityEngine.UI): graphics, images, buttons, toggles, sliders and scroll rects as
// plain components; clicks arrive through IPointerClickHandler.OnPointerClick.
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] protected Color m_Color = Color.white;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }

        /// <summary>Fades the colour's alpha to alpha over duration seconds of the frame loop.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            DOTween.KillTarget(this, false);
            // Unity's CrossFadeAlpha fades the CanvasRenderer's alpha and leaves color as it was.
            // This stub tweens color.a itself and never reads ignoreTimeScale.
            DOTween.To(() => color.a, a => { var c = color; c.a = a; color = c; }, alpha, duration).target = this;
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
    }

    public class Selectable : UIBehaviour
    {
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // Unity's Button answers only the left mouse button, and only while it is
            // interactable. This stub invokes onClick for any click while the button is active and
            // enabled.
            if (isActiveAndEnabled) onClick.Invoke();
        }
    }

    /// <summary>A click flips isOn; changing isOn raises onValueChanged.</summary>
    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] private bool m_IsOn;

        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled) isOn = !isOn;
        }
    }

    /// <summary>A 0..1 slider; the fill rect's right anchor follows the value.</summary>
    public class Slider : Selectable
    {
        public RectTransform fillRect;
        [SerializeField] private float m_Value;

        public float value
        {
            get { return m_Value; }
            set
            {
                m_Value = Mathf.Clamp01(value);
                if (fillRect != null) fillRect.anchorMax = new Vector2(m_Value, fillRect.anchorMax.y);
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;
        public RectTransform viewport;
        public float verticalNormalizedPosition;
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
    }

    public class Shadow : BaseMeshEffect
    {
    }

    public class Outline : Shadow
    {
    }

    /// <summary>Finds no graphics: no UI hit-testing is simulated.</summary>
    public class GraphicRaycaster : BaseRaycaster
    {
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
        }
    }
}
