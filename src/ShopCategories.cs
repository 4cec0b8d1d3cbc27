/// <summary>
/// The shop's tabs: the avatar sets (winShopSets) and the tokens (winShopTokens).
/// </summary>
public enum ShopCategories
{
	Sets,
	Tokens
}
