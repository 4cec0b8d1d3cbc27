/*
 * Shows one purchase option for each currency a character can be bought with, and reports the
 * chosen price. Set hides both buttons, then turns the cash or token button back on for each
 * matching price and stores that price. The click listeners wired in Awake pass the stored price
 * to OnBuyButtonClick.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BuyButton : MonoBehaviour
{
    public System.Action<PriceDTO> OnBuyButtonClick;

    public Button cashButton;
    public Button tokenButton;
    public TextMeshProUGUI cashQuantity;
    public TextMeshProUGUI tokenQuantity;

    private CharacterDTO m_currentCharacter;
    private PriceDTO priceCash;
    private PriceDTO priceTokens;

    void Awake()
    {
        cashButton.onClick.AddListener(OnButtonClickCash);
        tokenButton.onClick.AddListener(OnButtonClickToken);
    }

    public void Set(CharacterDTO character)
    {
        m_currentCharacter = character;

        cashButton.gameObject.SetActive(false);
        tokenButton.gameObject.SetActive(false);

        // If two prices share a currency, the later one wins for both the label and the price sent
        // on click; prices in any other currency are ignored.
        for (int i = 0; i < m_currentCharacter.prices.Count; i++)
        {
            PriceDTO price = m_currentCharacter.prices[i];

            switch (price.type)
            {
                case Currency.Cash:
                    cashButton.gameObject.SetActive(true);
                    cashQuantity.text = Utils.i2s(price.value);
                    priceCash = price;
                    break;
                case Currency.Token:
                    tokenButton.gameObject.SetActive(true);
                    tokenQuantity.text = Utils.i2s(price.value);
                    priceTokens = price;
                    break;
            }
        }
    }

    void OnButtonClickCash()
    {
        OnBuyButtonClick?.Invoke(priceCash);
    }

    void OnButtonClickToken()
    {
        OnBuyButtonClick?.Invoke(priceTokens);
    }
}
