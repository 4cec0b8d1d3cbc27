using UnityEngine;

namespace AreaUI
{
	/// <summary>
	/// Marks an object a skill telegraph can select; its highlight is found among its children or
	/// added to it on first use.
	/// </summary>
	public class Selection : MonoBehaviour
	{
		private SelectionHighlight _selection;

		public SelectionHighlight selection
		{
			get
			{
				if (_selection == null)
				{
					_selection = GetComponentInChildren<SelectionHighlight>();
					if (_selection == null)
					{
						_selection = gameObject.AddComponent<SelectionHighlight>();
					}
				}
				return _selection;
			}
		}
	}
}
