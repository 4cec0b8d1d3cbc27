/*
 * Holds the cash and token amounts, read in that order from a two-item server ArrayList, with a
 * labelled ToString for logs.
 */
using System;
using System.Collections;

[Serializable]
public class ComCurrencyDTO : IComDTO
{
    public int cash;
    public int tokens;

    public override string ToString()
    {
        return $"[CurrencyDTO] cash: {cash}, tokens: {tokens}";
    }

    public void Update(ArrayList arrayList)
    {
        cash = (int)arrayList[0];
        tokens = (int)arrayList[1];
    }
}
