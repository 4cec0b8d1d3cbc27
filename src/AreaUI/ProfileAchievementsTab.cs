/*
 * Builds a profile tab with two scrollable achievement lists, current and completed, switched by
 * two selectable tabs. Awake wires both tab clicks to SelectAchievementsList and fills each list
 * once with 15 prefab rows of fixed text. Open then scrolls both lists back to the top and shows
 * the current list. SelectAchievementsList keeps one tab selected and one scroll view active at a
 * time.
 */
using Talteno.UI;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace AreaUI
{
	public class ProfileAchievementsTab : UIOpenableElement
	{
		enum AchievementType
		{
			Current,
			Completed,
		}

		[SerializeField]
		private AchievementEntity achivementPrefab;
		[SerializeField]
		private SelectableTab achievementsSelector;
		[SerializeField]
		private SelectableTab completedSelector;
		[SerializeField]
		private ScrollRect achivementsScrollRect;
		[SerializeField]
		private ScrollRect completedScrollRect;

		void Awake()
		{
			// The lambdas ignore the clicked tab argument, so each tab always selects its own
			// list.
			achievementsSelector.OnClick += (SelectableTab btn) => SelectAchievementsList(AchievementType.Current);
			completedSelector.OnClick += (SelectableTab btn) => SelectAchievementsList(AchievementType.Completed);

			// Awake runs once per component, so rows are built once and reopening the tab does not
			// rebuild or duplicate them.
			FillAchievements();
			FillCompletedAchievements();
		}

		private void FillAchievements()
        {
			// If either the scroll view or the prefab is unassigned, the list is left empty and
			// filling stops.
			if(achivementsScrollRect == null || achivementPrefab == null)
				return;
			//for each achievements
			for (int i = 0; i < 15; i++)
			{
				AchievementEntity entity = Instantiate(achivementPrefab);
				// Row i shows the value i+10 and a reward of i+10 followed by a TextMeshPro sprite
				// tag. For example, i = 0 gives "10" and "10 <sprite name=Cash>". The last flag is
				// true on even rows only, so it alternates.
				entity.SetAchievement("Defeat 50 enemies", (i + 10).ToString(),  (i + 10).ToString() + " <sprite name=Cash>", i % 2 == 0);
				// SetParent keeps the world position by default, so the next three lines reset the
				// local transform so the row sits at the content origin with unit scale.
				entity.transform.SetParent(achivementsScrollRect.content);
				entity.transform.localPosition = Vector3.zero;
				entity.transform.localScale = Vector3.one;
				entity.transform.localRotation = Quaternion.identity;
			}
			// A vertical normalized position of 1 is the top of a ScrollRect.
			achivementsScrollRect.verticalNormalizedPosition = 1f;
		}
		private void FillCompletedAchievements()
        {
			if(completedScrollRect == null || achivementPrefab == null)
				return;
			//for each achievements
			for (int i = 0; i < 15; i++)
			{
				AchievementEntity entity = Instantiate(achivementPrefab);
				entity.SetAchievement("Defeat 50 enemies", (i + 10).ToString(), (i + 10).ToString() + " <sprite name=Cash>", i % 2 == 0);
				entity.transform.SetParent(completedScrollRect.content);
				entity.transform.localPosition = Vector3.zero;
				entity.transform.localScale = Vector3.one;
				entity.transform.localRotation = Quaternion.identity;
			}
			completedScrollRect.verticalNormalizedPosition = 1f;
		}


		public override void Open(bool immidiate = false)
		{
			base.Open(immidiate);
			// Both lists are rewound, not only the visible one, so switching tabs after opening
			// also starts at the top.
			achivementsScrollRect.verticalNormalizedPosition = 1f;
			completedScrollRect.verticalNormalizedPosition = 1f;
			SelectAchievementsList(AchievementType.Current);
		}

		/// <summary>
		/// The selected flag and the active state are set as a pair, so the highlighted tab always
		/// matches the visible list.
		/// </summary>
		void SelectAchievementsList(AchievementType type)
		{
			switch (type)
			{
				case AchievementType.Current:
					achievementsSelector.selected = true;
					completedSelector.selected = false;
					achivementsScrollRect.gameObject.SetActive(true);
					completedScrollRect.gameObject.SetActive(false);
					break;

				case AchievementType.Completed:
					achievementsSelector.selected = false;
					completedSelector.selected = true;
					achivementsScrollRect.gameObject.SetActive(false);
					completedScrollRect.gameObject.SetActive(true);
					break;
			}
		}
	}
}
