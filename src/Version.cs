/*
 * Writes the application version into the assigned text once at start, if a text field is set.
 */
using TMPro;
using UnityEngine;

public class Version : MonoBehaviour
{
    public TextMeshProUGUI Text;
    void Start()
    {
        if(Text == null) {
            return;
        }
        Text.text = $"Game: {Application.version}";
    }

    void Update()
    {
        
    }
}
