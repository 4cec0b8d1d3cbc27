/*
 * Builds a profile tab listing daily quests by instantiating five quest rows under a container
 * once in Awake. Open only defers to the base element.
 */
using Talteno.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace AreaUI
{
	public class ProfileQuestsTab : UIOpenableElement
	{
		[SerializeField]
		private QuestEntity questPrefab;
		[SerializeField]
		private Transform questContainer;

		private void Awake()
		{
			FillDailyQuests();
		}

		private void FillDailyQuests()
		{
			for (int i = 0; i < 5; i++)
			{
				QuestEntity entity = Instantiate(questPrefab);
				// Row i gets a reward of i+10 with a cash sprite tag, marked completed on even
				// rows. Rows 0, 2 and 4 are therefore completed, with rewards of 10, 12 and 14.
				entity.FillEntity("Defeat 50 enemies", (i + 10).ToString() + " <sprite name=Cash>", i % 2 == 0);
				// SetParent keeps the world position, so the local transform is reset afterwards
				// to place the row at the container origin with unit scale.
				entity.transform.SetParent(questContainer);
				entity.transform.localPosition = Vector3.zero;
				entity.transform.localScale = Vector3.one;
				entity.transform.localRotation = Quaternion.identity;
			}
		}

		public override void Open(bool immidiate = false)
		{
			base.Open(immidiate);
		}
	}
}
