/*
 * Fills one scoreboard row. Set writes the name, kill, death, points and cash texts, and turns hit
 * points into a slider value. It tints the name, the health fill and the background, and loads an
 * icon sprite by name from Resources.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PlayerStat : MonoBehaviour
{
    public Image BG;
    public TextMeshProUGUI Name;
    public TextMeshProUGUI Kill;
    public TextMeshProUGUI Die;
    public TextMeshProUGUI Points;
    public TextMeshProUGUI Cash;
    public Image Icon;
    public Slider HP;
    

    public void SetBG(Color c) {
        if(BG == null) return;
        BG.color = c;
    }

    public void Set(string name , int hp , string kill , string die , string points , string cash , Color32 nc, Color32 bc, Color32 hpc, string sprite) {
        if(Name != null) {
            Name.text = name;
            Name.color = nc;
        }

        if(Kill != null) {
            Kill.text = kill;
        }
        if(Die != null) {
            Die.text = die;
        }
        if(Points != null) {
            Points.text = points;
        }
        if(Cash != null) {
            Cash.text = cash;
        }
        if(HP != null) {
            // hp is read as a percentage, so 50 gives 0.5; the float cast keeps integer division
            // from cutting this to 0.
            HP.value = ((float)hp/100.0f);
            // GetComponentInChildren also checks the fill rect itself, so the first Image found on
            // it or below it gets the health colour.
            HP.fillRect.GetComponentInChildren<Image>().color = hpc;
        }

        SetBG(bc);

            // The name is appended directly, so Ninja loads Images/Characters/IconNinja; if the
            // load fails, the previous sprite stays.
            Sprite sp = Resources.Load<Sprite>("Images/Characters/Icon"+sprite);
            if(sp != null) {
                Icon.sprite = sp;
            }

    }

}
