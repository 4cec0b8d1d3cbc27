/*
 * Shows round progress by fading child images: for round 2 the first two images turn opaque over
 * 0.2 seconds and the rest turn transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoundIndicator : MonoBehaviour
{
	private Image[] _images;

	private Image[] images
	{
		get
		{
			if (_images == null)
			{
				_images = GetComponentsInChildren<Image>();
			}

			return _images;
		}
	}

	public void ChangeRound(int round)
	{
		for (int i = 0; i < images.Length; i++){
			images[i].CrossFadeAlpha(i < round ? 1f : 0f, .2f, true);
		}
	}
}
