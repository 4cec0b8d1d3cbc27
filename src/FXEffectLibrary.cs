using UnityEngine;

/// <summary>
/// Shared FX prefabs, loaded from Resources on first use.
/// </summary>
public static class FXEffectLibrary
{
	private static ParticleSystem _gangstaMuzzleEffect;

	public static ParticleSystem gangstaMuzzleEffect
	{
		get
		{
			if (_gangstaMuzzleEffect == null)
				_gangstaMuzzleEffect = Resources.Load<ParticleSystem>("FX/GangstaMuzzleEffect");
			return _gangstaMuzzleEffect;
		}
	}
}
