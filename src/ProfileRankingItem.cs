/*
 * Fills one ranking row with position, nick and points. It shows the local-player markers when the
 * uid is the player's own, and colours the position from PlaceColors.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ProfileRankingItem : MonoBehaviour
{
    public Image BG;
    public TextMeshProUGUI Position;
    public TextMeshProUGUI Name;
    public TextMeshProUGUI Points;
    public Image PlaceIcon;
    public Transform[] isMe;
    public Color32[] BGColors;
    public Color32[] PlaceColors;

    public void Set(int Pos, int uid, string Nick, int Pkt)
    {
        bool isMyUID = GameData.isMyUID(uid);
        Name.text = Nick;
        Position.text = Pos + ".";
        Points.text = "<sprite=1> " + Pkt;
        foreach(Transform t in isMe) t.gameObject.SetActive(isMyUID);
        // Pos starts at 1, so with three PlaceColors, positions 1 to 3 use colours 0 to 2, and
        // position 0 or 4 and up hides the place icon.
        if (PlaceColors.Length >= Pos && Pos>0) {
            Color32 placeColor = PlaceColors[Pos-1];
            PlaceIcon.color = placeColor;
            Position.color = placeColor;
        } else {
            PlaceIcon.gameObject.SetActive(false);
        }
        
    }
}
