/*
 * Sets up a profile overview tab that initializes its title dropdown from a stored index and logs
 * the text of whichever option is chosen.
 */
using Talteno.UI;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace AreaUI
{
	public class ProfileOverviewTab : UIOpenableElement
	{
		[SerializeField]
		private UIProfileStat profileStatPrefab;
		[SerializeField]
		private TMP_Dropdown titleDropDown;

		private int m_seletcedTitle;

		private void Awake()
		{
			InitDropDown();
		}

		void InitDropDown()
		{
			if (titleDropDown == null)
				return;

			// The value is assigned before the listener is added, so this initial assignment does
			// not reach OnDropDownValueChanged.
			titleDropDown.value = m_seletcedTitle;
			titleDropDown.onValueChanged.AddListener(OnDropDownValueChanged);
		}

		void InitStats()
		{
		}

		void OnDropDownValueChanged(int index)
		{
			Logger.Log(titleDropDown.options[index].text);
		}

		public override void Open(bool immidiate = false)
		{
			base.Open(immidiate);
		}
	}
}
