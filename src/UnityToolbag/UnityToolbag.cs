/*
 * Declares a future whose state is pending, processing, success or error. It exposes a value or an
 * exception and chains callbacks, and there are option enums for sprite animation resets and
 * title-safe sizing.
 */
using System;

namespace UnityToolbag {
	public delegate void FutureCallback<T> (IFuture<T> future);

	public enum FutureState {
		Pending,
		Processing,
		Success,
		Error
	}

	public interface IFuture<T> {
		FutureState state { get; }
		T value { get; }
		Exception error { get; }

		IFuture<T> OnSuccess (FutureCallback<T> callback);
		IFuture<T> OnError (FutureCallback<T> callback);
		IFuture<T> OnComplete (FutureCallback<T> callback);
	}
		
	public enum SpriteFrameAnimationResetOption	{
		DontReset,
		ResetIfNew,
		ResetAlways
	}

	public enum TitleSafeSizeMode	{
		Pixels,
		Percentage
	}
}
