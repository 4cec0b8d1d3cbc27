/*
 * Shows one past match in the profile history from a Hashtable with Mode, Fighter, Win and Place
 * keys. It loads the mode, fighter and outline images. For TDM it colours and labels the win
 * state, and for DM it shows the finishing place. Any other mode leaves the result text unchanged.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ProfileHistoryItem : MonoBehaviour {
    public Image ModeIcon;
    public Image CharIcon;
    public TextMeshProUGUI WinPlace;
    public Image Ramka;
    /// <summary>
    /// Color takes channels from 0 to 1, and the conversion to Color32 clamps them, so 255 becomes
    /// a full channel.
    /// </summary>
    public Color32 WinColor = new Color(0,255,0);
    public Color32 LoseColor = new Color(255,0,0);
    public Color32 DrawColor = new Color(0,0,255);
    public Color32 Place1Color = new Color(0,255,0);
    public Color32 PlaceOtherColor = new Color(255,255,255);

    public void Set(Hashtable d) {
        string mode = d["Mode"].ToString();
        Utils.LoadImageFromResources(ModeIcon, mode.getIconMode());
        Utils.LoadImageFromResources(CharIcon, d["Fighter"].ToString().getIconChar());
        Utils.LoadImageFromResources(Ramka, (mode.getModeOutline()));
        // Win and Place must be boxed ints; any other numeric type throws when unboxed.
        var w = (int)d["Win"];
        var p = (int)d["Place"];

        if(mode == "TDM") {
            // DRAW FOR TEAMDM
            Color32 wc = DrawColor;
            string wp = "Profile_TDM_DRAW";
            // Win 1 is a win and -1 a loss; any other value, including 0, keeps the draw colour
            // and text.
            if (w == 1) {
                wc = WinColor;
                wp = "Profile_TDM_WIN";
            } else if (w == -1) {
                wc =  LoseColor;
                wp = "Profile_TDM_LOSE";
            }
            WinPlace.color = wc;
            WinPlace.text = GameData.TranslateIT(wp);
        } else if(mode == "DM") {
            // PLACE FOR DM
            WinPlace.color = (p==1?Place1Color:PlaceOtherColor);
            // Place 2, for example, translates Place2 in PlaceOtherColor.
            WinPlace.text = GameData.TranslateIT("Place"+p);
        }

        
    }

	
}
