/*
 * Sets how a status indicator scales: not at all, in length and height, or in length only.
 */
namespace Werewolf.StatusIndicators {
	public enum ScalingType {

		None,

		LengthAndHeight,

		LengthOnly
	}
}
