// EndGameTDM (server -> client): a header, then one row per player as in EndGameDM:
//   D[0] = [winner team:int (1 or 2, 0 for a draw), team 1 score:int, team 2 score:int]
//   D[1..] = [place:int, wid:int, name:string, team:int, kills:int, deaths:int, points:int, reward:int (cash)]
using System.Collections;
using TMPro;

/// <summary>
/// Team deathmatch end screen: the players' lines, the teams' scores and a win, lose or draw for
/// the own team.
/// </summary>
public class uiEndGameTDM : uiEndGameDM
{
    public TextMeshProUGUI Score;

    public override void SetFromCom(ArrayList D)
    {
        ArrayList header = (ArrayList)D[0];
        int winner = (int)header[0];
        Score.text = header[1] + " : " + header[2];
        ArrayList me = Fill(D, 1);
        if (me != null)
        {
            string key = winner == 0 ? "Profile_TDM_DRAW" : (winner == (int)me[3] ? "Profile_TDM_WIN" : "Profile_TDM_LOSE");
            Result.text = GameData.TranslateIT(key);
        }
    }
}
