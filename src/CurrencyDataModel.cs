/*
 * Mirrors cash and token balances from server currency events once Initialize subscribes,
 * overwriting both fields and then raising OnCurrencyAmountChange with (cash, tokens).
 */
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class CurrencyDataModel : IInitializable
{
	public Action<int,int> OnCurrencyAmountChange;

	public int cash;
	public int tokens;
	public IEnumerator Initialize(ComInitDTO initData)
	{
		ComEventSystem.OnCurrencyAmountChange += CurrencyAmountChange;
		yield return true;
	}

	void CurrencyAmountChange(ComCurrencyDTO comCurrency){
		cash = comCurrency.cash;
		tokens = comCurrency.tokens;
		OnCurrencyAmountChange?.Invoke(cash,tokens);
	}
}
