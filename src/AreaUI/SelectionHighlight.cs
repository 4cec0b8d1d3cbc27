using UnityEngine;

namespace AreaUI
{
	/// <summary>
	/// The visible side of a Selection: shows its marker object while selected.
	/// </summary>
	public class SelectionHighlight : MonoBehaviour
	{
		public GameObject marker;

		public void Selected(bool value)
		{
			if (marker != null)
			{
				marker.SetActive(value);
			}
		}
	}
}
