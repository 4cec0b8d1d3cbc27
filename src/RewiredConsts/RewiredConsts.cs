/*
 * Maps Rewired action names to integer IDs, tagging each with a category and display name through
 * ActionIdFieldInfo, and gives the ID of the one category.
 */
using UnityEngine;

namespace RewiredConsts {
	/// <summary>
	/// IDs do not follow declaration order and skip 1 and 3, so refer to actions by these names,
	/// not by position.
	/// </summary>
	public static class Action {
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Default", friendlyName = "Left Horizontal")]
		public const int LEFTHORIZONTAL = 0;
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Default", friendlyName = "Left Vertical")]
		public const int LEFTVERTICAL = 2;
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Default", friendlyName = "Right Horizontal")]
		public const int RIGHTHORIZONTAL = 4;
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Default", friendlyName = "Right Vertical")]
		public const int RIGHTVERTICAL = 5;
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Default", friendlyName = "ActionButton1")]
		public const int ACTIONBUTTON1 = 7;
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Default", friendlyName = "ActionButton2")]
		public const int ACTIONBUTTON2 = 8;
		/// <summary>
		/// ACTIONBUTTON3 is 6, below buttons 1 and 2, so button numbers do not track IDs.
		/// </summary>
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Default", friendlyName = "ActionButton3")]
		public const int ACTIONBUTTON3 = 6;
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Default", friendlyName = "ActionButton4")]
		public const int ACTIONBUTTON4 = 9;
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Default", friendlyName = "ActionButton5")]
		public const int ACTIONBUTTON5 = 12;
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Default", friendlyName = "Menu")]
		public const int MENU = 10;
		[Rewired.Dev.ActionIdFieldInfo(categoryName = "Default", friendlyName = "Select")]
		public const int SELECT = 11;
	}

	public static class Category {
		/// <summary>
		/// Matches the "Default" category name used in every Action attribute above.
		/// </summary>
		public const int DEFAULT = 0;
	}
}
