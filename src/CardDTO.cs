/*
 * Holds one card's data as plain public fields so it can be serialized, set in a single
 * constructor call and printed for logs.
 */
using System;

[Serializable]
public class CardDTO
{
    public string id;
    public string name;
    public string description;
    public int stars;
    public int availableFrom;
    public CardQuality quality;
    public SlotCategory slotCategory;

    public CardDTO(string id, string name, string description, int stars, int availableFrom, CardQuality quality, SlotCategory slotCategory)
    {
        this.id = id;
        this.name = name;
        this.description = description;
        this.stars = stars;
        this.availableFrom = availableFrom;
        this.quality = quality;
        this.slotCategory = slotCategory;
    }

    /// <summary>
    /// Prints every field in declaration order, and the enum fields appear by name.
    /// </summary>
    public override string ToString() =>
        $"id: {id}, name: {name}, description: {description}, stars: {stars}, availableFrom: {availableFrom}, quality: {quality}, slotCategory: {slotCategory}";
}
