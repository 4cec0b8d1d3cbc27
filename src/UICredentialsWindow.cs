/*
 * A base credentials window that fades and slides in and out over 0.3 seconds with DOTween and
 * forwards its back button to OnBackButton. Open activates the GameObject before the base open so
 * the tweens can play, and Close deactivates it only in the fade-out completion callback.
 */
using System;
using UnityEngine;
using Talteno.UI;
using DG.Tweening;
using UnityEngine.UI;

public class UICredentialsWindow : UIOpenableElement
{
	[Header("Settings")]
	public Vector2 anchoredTweenOffset = Vector2.zero;
	
	public Action OnBackButton;
	
	public Button backButton;

	private RectTransform _rectTransform;

	public RectTransform rectTransform
	{
		get
		{
			if (_rectTransform == null){
				_rectTransform = transform as RectTransform;
			}

			return _rectTransform;
		}
	}

	protected override void Init()
	{
		backButton.onClick.AddListener(() => { OnBackButton?.Invoke(); });
	}
	
	public override void Open(bool immidiate = false)
	{
		gameObject.SetActive(true);
		base.Open(immidiate);
	}

	public override void Close(bool immidiate = false)
	{
		AnimateOut(() =>
		{
			gameObject.SetActive(false);
		});

		base.Close(immidiate);
	}

	protected override void OnDestroy()
	{
		backButton.onClick.RemoveAllListeners();
		base.OnDestroy();
	}

	protected override void AnimateIn(Action onComplete)
	{
		// The base AnimateIn, and with it onComplete, runs only after the fade reaches full
		// opacity, while the slide to the zero anchored position runs alongside.
		canvasGroup.DOFade(1f, 0.3f).OnComplete(() => { base.AnimateIn(onComplete); });
		rectTransform.DOAnchorPos(Vector2.zero, 0.3f);
	}

	protected override void AnimateOut(Action onComplete)
	{
		canvasGroup.DOFade(0f, 0.3f).OnComplete(() => { base.AnimateOut(onComplete); });
		// Slides out to anchoredTweenOffset; with the default zero offset the window only fades.
		rectTransform.DOAnchorPos(anchoredTweenOffset, 0.3f);
	}
}
