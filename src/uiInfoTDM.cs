using TMPro;
using UnityEngine;

/// <summary>
/// The two teams' scores during a team deathmatch (InfoTDM [team 1, team 2]).
/// </summary>
public class uiInfoTDM : MonoBehaviour
{
    public TextMeshProUGUI Team1;
    public TextMeshProUGUI Team2;

    public void Set(int team1, int team2)
    {
        Team1.text = team1.ToString();
        Team2.text = team2.ToString();
    }
}
