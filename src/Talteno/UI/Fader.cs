/*
 * Fades a canvas group in or out with DOTween over a settable duration, then finishes through the
 * base open and close steps.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

namespace Talteno.UI
{
    [RequireComponent(typeof(Image))]
    public class Fader : UIOpenableElement
    {
        private Image background;
        public float duration = 0.2f;

        public void Open(float duration)
        {
            this.duration = duration;
            base.Open();
        }

        protected override void AnimateIn(Action onComplete)
        {
            // Killing running tweens first keeps an unfinished fade from fighting the new one.
            canvasGroup.DOKill();
            interactable = true;

            canvasGroup.DOFade(1, duration)
            .OnComplete(() => base.AnimateIn(onComplete));
        }

        protected override void AnimateOut(Action onComplete)
        {
            canvasGroup.DOKill();

            canvasGroup.DOFade(0, duration)
          .OnComplete(() => base.AnimateOut(onComplete));
        }
    }
}
