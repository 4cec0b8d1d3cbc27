/*
 * Displays one shop item from a ShopItemDTO and reports buy and preview clicks to its owner. Awake
 * wires the button listeners. Initialize fills the image, texts and button visibility. The click
 * handlers pass this component, so listeners read the item through shopItem.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ShopItemComponent : MonoBehaviour
{
	public Action<ShopItemComponent> OnItemBuyRequest;
	public Action<ShopItemComponent> OnItemPreviewRequest;

    [SerializeField]
    private Image m_image;

    [SerializeField]
    private TextMeshProUGUI m_titleText;

    [SerializeField]
    private TextMeshProUGUI m_descriptionText;

    [SerializeField]
    private Button m_buyButton;

	[SerializeField]
	private Button m_previewButton;
	/// <summary>
	/// Holds the DTO from the last Initialize, so listeners can tell which item a click refers to.
	/// </summary>
	public ShopItemDTO shopItem { get; private set; }

    private void Awake()
    {
		m_buyButton.onClick.AddListener(OnBuyClick);
		m_previewButton.onClick.AddListener(OnPreviewClick);
    }

	/// <summary>
	/// Initialize
	/// </summary>
    public void Initialize(ShopItemDTO itemDTO)
	{
		shopItem = itemDTO;
		m_image.sprite = itemDTO.sprite;
		m_titleText.text = itemDTO.title;
		m_descriptionText.text = itemDTO.description;
		
		// hide preview btn
		m_previewButton.gameObject.SetActive(itemDTO.previable);
		// hide button
		m_buyButton.gameObject.SetActive(!itemDTO.bought);

		// By default, GetComponentInChildren finds components only on active objects. If the
		// button was just hidden, no label is found, and the text below is skipped.
		TextMeshProUGUI buyText = m_buyButton.GetComponentInChildren<TextMeshProUGUI>();
		TextMeshProUGUI previewText = m_previewButton.GetComponentInChildren<TextMeshProUGUI>();

		if(previewText != null)
		{
			previewText.text = "Preview";
		}
		if (buyText != null)
		{
			// The "0.00" format always shows two decimals, so a price of 4.5 becomes "Buy 4.50",
			// using the current culture's decimal separator.
			buyText.text = "Buy " + itemDTO.price.ToString("0.00");
		}
	}

	private void OnBuyClick()
	{
		OnItemBuyRequest?.Invoke(this);
	}

	private void OnPreviewClick()
	{
		Logger.Log("OnPreviewClick");
		OnItemPreviewRequest?.Invoke(this);
	}

	/// <summary>
	/// Dropping the delegates releases any listeners this component still references once it is
	/// destroyed.
	/// </summary>
	private void OnDestroy()
	{
		OnItemBuyRequest = null;
		OnItemPreviewRequest = null;
	}
}
