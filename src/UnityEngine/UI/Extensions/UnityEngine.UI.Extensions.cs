/*
 * Declares option enums and small contracts for UI extension components: items that can be
 * box-selected, with selection flags and a transform, scroll-snap paging, color-picker channels,
 * and tweens that advance by a float percentage.
 */
namespace UnityEngine.UI.Extensions {
	public enum AutoCompleteSearchType {
		ArraySort,
		Linq
	}

	public enum GradientDir {
		Vertical,
		Horizontal,
		DiagonalLeftToRight,
		DiagonalRightToLeft
	}

	public enum GradientMode {
		Global,
		Local
	}

	public interface IBoxSelectable {
		bool selected { get; set; }
		bool preSelected { get; set; }
		Transform transform { get; }
	}

	internal interface IScrollSnap {
		void ChangePage (int page);
		void SetLerp (bool value);
		int CurrentPage ();
		void StartScreenChange ();
	}

	public enum NavigationMode {
		Auto,
		Manual
	}

	/// <summary>
	/// Values are explicit, so default(ResolutionMode) is None, and inserting a member does not
	/// renumber the others.
	/// </summary>
	public enum ResolutionMode {
		None = 0,
		PerSegment = 1,
		PerLine = 2
	}

	namespace ColorPicker {
		public enum ColorValues {
			R,
			G,
			B,
			A,
			Hue,
			Saturation,
			Value
		}
	}

	namespace Tweens {
		internal interface ITweenValue {
			void TweenValue (float floatPercentage);
			bool ignoreTimeScale { get; }
			float duration { get; }
			bool ValidTarget ();
			void Finished ();
		}
	}
}
