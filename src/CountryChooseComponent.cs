/*
 * Clickable flag for one country. Setting the country loads its flag sprite, and the component's
 * own Image acts as an outline whose alpha is 1 when selected, 0 when not and 0.5 while hovered. A
 * click passes this component to OnCountyChoose.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Image))]
public class CountryChooseComponent : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    public Action<CountryChooseComponent> OnCountyChoose;

    CountryDTO _countryDTO;
    public CountryDTO countryDTO
    {
        get
        {
            return _countryDTO;
        }
        set
        {
            _countryDTO = value;

            if(image != null)
            {
                // The flag is loaded from Resources under the lowercase country name; nothing is
                // loaded when image is unassigned.
                image.sprite = Resources.Load<Sprite>("Images/Flags/" + countryDTO.country.ToString().ToLower());
            }
        }
    }

    public Image image;

    bool _selected;
    public bool selected
    {
        get
        {
            return _selected;
        }
        // Applies the alpha immediately, replacing any hover alpha.
        set
        {
            _selected = value;
            SetOutlineAlpha(_selected ? 1 : 0);
        }
    }

    RectTransform _rectTransforms;
    public RectTransform rectTransforms
    {
        get
        {
            if (_rectTransforms == null)
            {
                _rectTransforms = transform as RectTransform;
            }

            return _rectTransforms;
        }
    }

    Image _outline;
    /// <summary>
    /// The Image on this object, which RequireComponent guarantees, rather than the flag image
    /// field.
    /// </summary>
    public Image outline
    {
        get
        {
            if (_outline == null)
            {
                _outline = GetComponent<Image>();
            }

            return _outline;
        }

    }

    void SetOutlineAlpha(float value)
    {
        if(outline == null)
        {
            return;
        }

        Color current = outline.color;
        current.a = value;

        outline.color = current;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if(OnCountyChoose != null)
        {
            OnCountyChoose(this);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        SetOutlineAlpha(.5f);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Leaving the flag restores the alpha that matches the selection.
        SetOutlineAlpha(selected ? 1 : 0);
    }

    void OnDestroy()
    {
        // Clears listeners so the destroyed flag keeps no references to its owners.
        OnCountyChoose = null;
    }
}
