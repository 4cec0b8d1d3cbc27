/*
 * Displays one quest row: a description, a reward text, and a background image that is enabled
 * only for completed quests. Any unassigned reference is skipped.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace AreaUI
{
	public class QuestEntity : MonoBehaviour
	{
		[SerializeField]
		private TextMeshProUGUI descriptionTextField;
		[SerializeField]
		private TextMeshProUGUI rewardTextField;
		[SerializeField]
		private Image backgroundImage;

		public void FillEntity(string description, string reward, bool completed)
		{
			if (descriptionTextField != null)
			{
				descriptionTextField.text = description;
			}
			if (rewardTextField != null)
			{
				rewardTextField.text = reward;
			}
			if (backgroundImage != null)
			{
				// The image is toggled rather than recolored, so the completed state shows as the
				// background appearing or disappearing.
				backgroundImage.enabled = completed;
			}
		}
	}
}
