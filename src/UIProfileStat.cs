/*
 * Shows one profile statistic as a description and value pair, and skips any text field that is
 * unassigned.
 */
using TMPro;
using UnityEngine;

public class UIProfileStat : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI descriptionTextfield;
	[SerializeField]
	private TextMeshProUGUI valueTextfield;

	public void SetStat(string description, string value)
    {
		if(descriptionTextfield != null)
        {
			descriptionTextfield.text = description;
        }
		if (valueTextfield != null)
        {
			valueTextfield.text = value;
		}
    }
}
