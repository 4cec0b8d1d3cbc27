/*
 * A shop item button. set stores the item id and derives the price text, translated name and icon
 * from it. A pointer click then reports that id through OnBuy, unless Available has turned the
 * button off.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class ShopButton : MonoBehaviour, IPointerClickHandler {
    /// <summary>
    /// Called with ItemID on click; with no handler set, the click does nothing.
    /// </summary>
    public System.Action<string> OnBuy;
    public TextMeshProUGUI Name;
    public TextMeshProUGUI Price;
    public Image Icon;
    public string ItemID = "";
    public Transform UnAvailable;
    public Transform UnAvailableToHide;
    [HideInInspector]
    public int int1;

    private bool _available = true;
    public void OnPointerClick(PointerEventData eventData) {
        //PointerClick callback
        if (_available) {
            if (OnBuy != null)
                OnBuy(ItemID);
        }
    }

    public void set(string id, string price, string val = "") {
        ItemID = id;
        if (Price != null) {
            Utils.setTMP(Price, price);
        }
        // The name key is ShopItem_ plus the id, and {v1} in the translation is replaced with val.
        Translate(Name, "ShopItem_" + ItemID, val);

        // This loads Images/ShopIcons/ plus the id; if no sprite is found, the current icon stays.
        SetIcon("ShopIcons/"+ItemID);
    }

    public string getName() {
        if (Name == null) return null;
        return Name.text;
    }

    public string getPrice() {
        if (Price == null) return null;
        return Price.text;
    }

    /// <summary>
    /// Shows the unavailable overlay and hides the normal elements, or the reverse, and blocks or
    /// allows OnBuy.
    /// </summary>
    public void Available(bool a) {
        _available = a;
        UnAvailable.gameObject.SetActive(!a);
        UnAvailableToHide.gameObject.SetActive(a);
    }

    public void SetIcon(Sprite sp) {
        if (sp != null) {
            Icon.sprite = sp;
        }
    }

    public void SetIcon(string name) {
        Sprite sp = Resources.Load<Sprite>("Images/" + name);
        SetIcon(sp);
    }

    protected void Translate(TextMeshProUGUI t, string k, string v1) {
        if (t == null) return;
        string _text = GameData.TranslateIT(k).Replace("{v1}", v1);
        Utils.setTMP(t, _text);
    }
}
