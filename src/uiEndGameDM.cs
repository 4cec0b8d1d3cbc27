// EndGameDM (server -> client): one row per player, sorted by place:
//   [place:int, wid:int, name:string, team:int (0 in DM), kills:int, deaths:int, points:int, reward:int (cash)]
using System.Collections;
using UnityEngine;
using TMPro;

/// <summary>
/// Deathmatch end screen: shows itself with one line per player, the own place and reward.
/// </summary>
public class uiEndGameDM : MonoBehaviour
{
    public TextMeshProUGUI Result;
    public TextMeshProUGUI Reward;
    /// <summary>Inactive line template; the lines are added beside it.</summary>
    public TextMeshProUGUI RowPrefab;

    public virtual void SetFromCom(ArrayList D)
    {
        ArrayList me = Fill(D, 0);
        if (me != null)
        {
            Result.text = GameData.TranslateIT("Place" + (int)me[0]);
        }
    }

    /// <summary>
    /// Shows the screen with a line for each row from D[first] on and the own reward; returns the
    /// own row, or null.
    /// </summary>
    protected ArrayList Fill(ArrayList D, int first)
    {
        gameObject.SetActive(true);
        ArrayList me = null;
        for (int i = first; i < D.Count; i++)
        {
            ArrayList r = (ArrayList)D[i];
            TextMeshProUGUI row = Instantiate(RowPrefab, RowPrefab.transform.parent);
            row.text = r[0] + ". " + r[2] + "  " + r[4] + "/" + r[5] + "  " + r[6] + "  +" + r[7];
            row.gameObject.SetActive(true);
            if (GameData.isMe((int)r[1]))
            {
                me = r;
                Reward.text = "+" + r[7];
            }
        }
        return me;
    }
}
