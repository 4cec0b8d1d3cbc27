/*
 * Carries the data for one shop item: id, category, sprite, texts, price, and the bought and
 * preview flags. ToString lists every field for logging.
 */
using UnityEngine;

public struct ShopItemDTO
{
	public string id;
    public ShopCategories category;
    public Sprite sprite;
    public string title;
    public string description;
    public float price;
    public bool previable;
    public bool bought;

    /// <summary>
    /// The constructor takes bought before previable, which is the reverse of the field order, so
    /// positional callers must follow this parameter order.
    /// </summary>
    public ShopItemDTO(string id, ShopCategories category, Sprite sprite, string title, string description, float price, bool bought, bool previable)
    {
		this.id = id;
        this.category = category;
        this.sprite = sprite;
        this.title = title;
        this.description = description;
        this.price = price;
        this.bought = bought;
        this.previable = previable;
    }

	public override string ToString()
	{
		// The bool fields are formatted with bool.ToString, so they print as True or False.
		return $"id: {this.id}, category: {this.category}, sprite: {this.sprite}, title: {this.title}, description {this.description}, price: {this.price}, bought: {this.bought.ToString()}, previable: {this.previable.ToString()}";
	}
}
