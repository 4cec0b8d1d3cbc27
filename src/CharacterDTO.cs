/*
 * Describes one character variation, whose id is split on Constants.SEPARATOR into model and skin
 * names. It is built either from an id alone, as locked with no prices, or from a server ArrayList
 * that carries id, cash price, token price, status and requirements.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public struct CharacterDTO
{
    /// <summary>
    /// The status is parsed from an integer sent as text, so its wire values follow declaration
    /// order: 0, 1, 2.
    /// </summary>
    public enum CharacterStatus
    {
        Locked, //brak poziomu
        ToBuy, //możliwy zakup
        Owned //skins posiadany
    }

    public string id;
    public string modelName;
    public string skinName;
    public string variationName;
    public List<PriceDTO> prices;
    public string requirements;
    public CharacterStatus charatcerStatus;

    public CharacterDTO(string id)
    {
        this.id = id;
        this.prices = new List<PriceDTO>();
        this.charatcerStatus = CharacterStatus.Locked;
        this.requirements = "";

        // The id needs at least one separator, or names[1] is out of range; for example, id m_s_v
        // gives model m, skin m_s and variation m_s_v.
        var names = id.Split(Constants.SEPARATOR);
        this.modelName = names[0];
        this.skinName = names[0] + Constants.SEPARATOR + names[1];
        this.variationName = id;
    }

    public CharacterDTO(ArrayList arrayList)
    {
        this.id = (string)arrayList[0];
        this.prices = new List<PriceDTO>();

        var cash = (int)arrayList[1];
        var tokens = (int)arrayList[2];

        // A zero amount means no price in that currency, so a character can end up with two
        // prices, one or none.
        if (cash != 0)
        {
            this.prices.Add(new PriceDTO(cash, Currency.Cash));
        }

        if (tokens != 0)
        {
            this.prices.Add(new PriceDTO(tokens, Currency.Token));
        }

        this.charatcerStatus = (CharacterStatus)int.Parse(arrayList[3].ToString());
        // The requirements text in slot 4 is read only for locked characters; any other status
        // leaves it empty.
        this.requirements = charatcerStatus == CharacterStatus.Locked ? (string)arrayList[4] : string.Empty;

        var names = id.Split(Constants.SEPARATOR);
        this.modelName = names[0];
        this.skinName = names[0] + Constants.SEPARATOR + names[1];
        this.variationName = id;
    }

    public override string ToString() =>
        $"ID: {id} | modelName: {modelName} | skinName: {skinName} | variationName: {variationName} | {string.Join(", ", prices.ConvertAll(p => p.value + " " + p.type))} | requirements {requirements} | status: {charatcerStatus}";
}
