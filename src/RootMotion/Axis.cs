using System;

namespace RootMotion {
	/// <summary>
	/// Unity serializes enum fields by integer value, so reordering members changes saved data.
	/// </summary>
	[System.Serializable()]
	public enum Axis {

		/// <summary>
		/// X axis.
		/// </summary>
		X,

		/// <summary>
		/// Y axis.
		/// </summary>
		Y,

		/// <summary>
		/// Z axis.
		/// </summary>
		Z,
	}

}
