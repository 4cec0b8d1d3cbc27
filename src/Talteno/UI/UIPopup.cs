using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

namespace Talteno.UI
{
    public abstract class UIPopup : UIOpenableElement
    {
        public const float DEFAULT_DURATION = 0.3f;

        protected override void AnimateIn(Action onComplete)
        {
            base.AnimateIn(null);

            // The base call made the popup fully visible and interactable; alpha is reset here so
            // the fade starts from zero, and onComplete runs once the fade ends.
            canvasGroup.alpha = 0;
            gameObject.SetActive(true);

            DOTween.To(() => { return canvasGroup.alpha; }, (alpha) => { canvasGroup.alpha = alpha; }, 1, DEFAULT_DURATION)
                .OnComplete(() => onComplete?.Invoke());
        }

        protected override void AnimateOut(Action onComplete)
        {
            // Fades from the current alpha, so closing midway through opening continues smoothly.
            DOTween.To(() => { return canvasGroup.alpha; }, (alpha) => { canvasGroup.alpha = alpha; }, 0, DEFAULT_DURATION)
            .OnComplete(() =>
            {
                base.AnimateOut(onComplete);
                // Deactivated only after the fade so the fade-out remains visible.
                gameObject.SetActive(false);
            });
        }
    }
}
