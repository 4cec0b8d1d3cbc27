/*
 * Grid cell for one character variation. It shows the character's sprite, a blocker when the
 * character is locked or buyable, and a white or black frame for selection, and it reports its
 * character id through OnSelected when clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CharacterRegularCell : AwsomeScrollViewCell<CharacterDTO>,IPointerClickHandler
{
    CharacterDTO m_data;
    [SerializeField] Image m_image;
    [SerializeField] Image m_frame;
    [SerializeField] Sprite m_missingSprite;
    [SerializeField] GameObject m_blocker;

    public bool selected {

        set
        {
            if (m_frame != null)
            {
                m_frame.color = value ? new Color32(255, 255, 255, 255) : new Color32(0, 0, 0, 255);
            }
        }
    }

    public bool locked {

        set
        {
            if (m_blocker != null)
            {
                m_blocker.SetActive(value);
            }
        }
    }

    /// <summary>
    /// Reads the id of the last data given to UpdateContent.
    /// </summary>
    public string dataString { get { return m_data.id; } }

    public override void UpdateContent(CharacterDTO itemData)
    {
        m_data = itemData;

        // Buyable characters are blocked just like locked ones.
        locked =  itemData.charatcerStatus == CharacterDTO.CharacterStatus.Locked || itemData.charatcerStatus == CharacterDTO.CharacterStatus.ToBuy;

        if (m_image != null)
        {
            Sprite sprite = Resources.Load<Sprite>("Images/Characters/" + itemData.id);
            if (sprite != null)
            {
                m_image.sprite = sprite;
            }
            else if(m_missingSprite != null)
            {
                // Without a missing sprite assigned, the previous sprite stays.
                m_image.sprite = m_missingSprite;
            }
        }
    }
     
    public void OnPointerClick(PointerEventData eventData)
    {
        if (OnSelected != null)
        {
            OnSelected(m_data.id);
        }
    }

    /// <summary>
    /// Drops every listener so that the destroyed cell holds no references to its owners.
    /// </summary>
    void OnDestroy()
    {
        OnSelected = null;
    }
}
