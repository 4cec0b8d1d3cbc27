using Talteno.UI;
using UnityEngine;

/// <summary>
/// The shop view's content: when its view opens, it opens the window of the selected category
/// (the sets or the tokens shop) and closes the other.
/// </summary>
public class ShopWindow : MonoBehaviour
{
	public static ShopCategories currentSelectedCategory;

	public winShopSets setsWindow;
	public winShopTokens tokensWindow;

	void Awake()
	{
		GetComponentInParent<UIView>().OnStartOpening += OpenCategory;
	}

	void OpenCategory()
	{
		Toggle(setsWindow, currentSelectedCategory == ShopCategories.Sets);
		Toggle(tokensWindow, currentSelectedCategory == ShopCategories.Tokens);
	}

	static void Toggle(UIOpenableElement window, bool open)
	{
		if (open)
			window.Open();
		else
			window.Close(true);
	}
}
