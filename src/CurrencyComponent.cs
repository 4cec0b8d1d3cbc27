/*
 * Shows one currency amount, cash or tokens as picked by the serialized field, in a TextMeshPro
 * label that follows GameData currency change events.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[RequireComponent(typeof(TextMeshProUGUI))]
public class CurrencyComponent : MonoBehaviour
{
    [SerializeField] private Currency currency;

    [SerializeField] private TextMeshProUGUI quantityText;
    
    private void Start()
    {
        GameData.Currency.OnCurrencyAmountChange += OnCurrencyChange;
        // Runs the handler once with the current values so the label is right before any change
        // event fires.
        OnCurrencyChange(GameData.Currency.cash, GameData.Currency.tokens);
    }

    private void OnDestroy()
    {
        // Unsubscribes so the event no longer calls into this destroyed component.
        GameData.Currency.OnCurrencyAmountChange -= OnCurrencyChange;
    }

    void OnCurrencyChange(int cash, int tokens)
    {
        if (quantityText == null)
        {
            return;
        }
        
        quantityText.text = currency == Currency.Cash ? Utils.i2s(cash) : Utils.i2s(tokens);
    }
}
