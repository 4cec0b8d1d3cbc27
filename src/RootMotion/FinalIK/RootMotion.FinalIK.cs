using System;

namespace RootMotion.FinalIK {
	/// <summary>
	/// Identifiers for each limb.
	/// </summary>
	[System.Serializable()]
	public enum FullBodyBipedChain {

		/// <summary>
		/// Left arm IK.
		/// </summary>
		LeftArm,

		/// <summary>
		/// Right arm IK.
		/// </summary>
		RightArm,

		/// <summary>
		/// Left leg IK.
		/// </summary>
		LeftLeg,

		/// <summary>
		/// Right leg IK.
		/// </summary>
		RightLeg
	}

	/// <summary>
	/// Identifiers for each effector.
	/// </summary>
	[System.Serializable()]
	public enum FullBodyBipedEffector {

		/// <summary>
		/// Body effector.
		/// </summary>
		Body,

		/// <summary>
		/// Left shoulder effector.
		/// </summary>
		LeftShoulder,

		/// <summary>
		/// Right shoulder effector.
		/// </summary>
		RightShoulder,

		/// <summary>
		/// Left thigh effector.
		/// </summary>
		LeftThigh,

		/// <summary>
		/// Right thigh effector.
		/// </summary>
		RightThigh,

		/// <summary>
		/// Left hand effector.
		/// </summary>
		LeftHand,

		/// <summary>
		/// Right hand effector.
		/// </summary>
		RightHand,

		/// <summary>
		/// Left foot effector.
		/// </summary>
		LeftFoot,

		/// <summary>
		/// Right foot effector.
		/// </summary>
		RightFoot
	}

}
