/*
 * Builds a profile tab with avatar and emote scroll views, switched by two selectable tabs. Awake
 * wires the tab clicks and fills the avatar list once with 30 portraits picked at random from a
 * name list. Open scrolls both views to the top and shows avatars.
 */
using Talteno.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace AreaUI
{
	public class ProfilePortraitsTab : UIOpenableElement
	{
		enum PortaitCategoryType
		{
			Avatars,
			Emotes,
		}

		[SerializeField]
		private SelectableTab avatarsSelector;
		[SerializeField]
		private SelectableTab emotesSelector;
		[SerializeField]
		private PortraitEnity portraitEnity;
		[SerializeField]
		private ScrollRect avatarsScrollRect;
		[SerializeField]
		private ScrollRect emotesScrollRect;

		/// <summary>
		/// Each name is passed to PortraitEnity.FillEnity as a sprite id under Images/Characters in
		/// Resources.
		/// </summary>
		private string[] debugProfiles = new string[] { "Acab", "Chudy", "Gangsta", "Ninja", "Randy", "Rodrigo", "Wrestler" };

		private void Awake()
		{
			avatarsSelector.OnClick += (SelectableTab btn) => SelectPortraitCategory(PortaitCategoryType.Avatars);
			emotesSelector.OnClick += (SelectableTab btn) => SelectPortraitCategory(PortaitCategoryType.Emotes);

			Fill();
		}

		void Fill()
		{
			if(avatarsScrollRect == null || portraitEnity == null)
				return;
			// The 30 picks are independent, so the same name can appear on many rows.
			for (int i = 0; i < 30; i++)
			{
				// Random.Range with int arguments excludes the upper bound, so the index runs from
				// 0 to Length - 1.
				string rIndex = debugProfiles[UnityEngine.Random.Range(0, debugProfiles.Length)];
				PortraitEnity entity = Instantiate(portraitEnity);
				entity.FillEnity(rIndex);
				entity.transform.SetParent(avatarsScrollRect.content);
				entity.transform.localPosition = Vector3.zero;
				entity.transform.localScale = Vector3.one;
				entity.transform.localRotation = Quaternion.identity;
			}
			avatarsScrollRect.verticalNormalizedPosition = 1f;
			// The emotes view gets no rows here but is still scrolled to its top.
			emotesScrollRect.verticalNormalizedPosition = 1f;
		}

		/// <summary>
		/// Sets each selector's selected flag and each view's active state together, so only the
		/// chosen category is highlighted and visible.
		/// </summary>
		void SelectPortraitCategory(PortaitCategoryType type)
		{
			switch (type)
			{
				case PortaitCategoryType.Avatars:
					avatarsSelector.selected = true;
					emotesSelector.selected = false;
					avatarsScrollRect.gameObject.SetActive(true);
					emotesScrollRect.gameObject.SetActive(false);
					break;
				case PortaitCategoryType.Emotes:
					avatarsSelector.selected = false;
					emotesSelector.selected = true;
					avatarsScrollRect.gameObject.SetActive(false);
					emotesScrollRect.gameObject.SetActive(true);
					break;
			}

		}

		public override void Open(bool immidiate = false)
		{
			base.Open(immidiate);
			avatarsScrollRect.verticalNormalizedPosition = 1f;
			emotesScrollRect.verticalNormalizedPosition = 1f;
			// Opening always returns to the avatars category, whatever was selected before.
			SelectPortraitCategory(PortaitCategoryType.Avatars);
		}

	}
}
