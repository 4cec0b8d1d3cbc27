/*
 * Opens the lobby shop at the category set on this component whenever the object receives a
 * pointer click.
 */
using AreaUI;
using UnityEngine;
using UnityEngine.EventSystems;

public class ShopOpener : MonoBehaviour, IPointerClickHandler
{
    public ShopCategories openCategory;
    public void OnPointerClick(PointerEventData eventData)
    {
        LobbyUIViews.OpenShop(openCategory);
    }
}
