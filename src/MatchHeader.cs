using TMPro;
using UnityEngine;

/// <summary>
/// Scoreboard header showing the match's number (the first value of FightStats' header row).
/// </summary>
public class MatchHeader : MonoBehaviour
{
    public TextMeshProUGUI Text;

    public void Set(int matchID)
    {
        Text.text = "#" + matchID;
    }
}
