/*
 * A shop button that lists an item's colour variants. setColors hides the template image, clears
 * earlier entries and adds one image for each sprite name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class SetShopButton : ShopButton
{
    public Transform Content;
    public Image ItemPrefab;

    public void setColors(ArrayList colors) {
        // The template is hidden first, so CleanContent, which destroys only active children,
        // keeps it when it sits under Content.
        ItemPrefab.gameObject.SetActive(false);
        CleanContent();
        foreach(string s in colors){
            var newRow = Instantiate(ItemPrefab, Content);
            Sprite sp = Resources.Load<Sprite>("Images/Characters/"+s);
            newRow.sprite = sp;
            newRow.gameObject.SetActive(true);
        }
    }

    protected void CleanContent()
    {
        foreach (Transform child in Content) {
            if(child.gameObject.activeSelf)
                GameObject.Destroy(child.gameObject);
        }
    }
    

}
