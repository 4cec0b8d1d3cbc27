// Stand-in for DOTween (DG.Tweening, with its DOTweenModuleUI shortcuts): tweens that advance on the engine's frame
// loop (EngineLoop.AfterUpdate), set their target's value through their ease and call OnComplete when done.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public delegate void TweenCallback();

    /// <summary>
    /// Only three of DOTween's ease types exist in this stub, and OutQuad is the default here as in
    /// DOTween.
    /// </summary>
    public enum Ease { Linear, OutQuad, InOutExpo }

    public abstract class Tween
    {
        internal object target;
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool active = true;

        /// <summary>Sets the value at eased progress t (0 = start, 1 = end).</summary>
        internal abstract void Apply(float t);
        internal abstract void SwapFrom();

        /// <summary>Advances by dt; false once the tween has ended.</summary>
        internal bool Step(float dt)
        {
            elapsed += dt;
            float p = duration > 0 ? Math.Min(1f, elapsed / duration) : 1f;
            Apply(Evaluate(ease, p));
            if (p < 1f) return true;
            active = false;
            onComplete?.Invoke();
            return false;
        }

        static float Evaluate(Ease ease, float p)
        {
            switch (ease)
            {
                case Ease.Linear: return p;
                case Ease.InOutExpo:
                    if (p <= 0 || p >= 1) return p;
                    return p < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * p - 10) : 1 - 0.5f * (float)Math.Pow(2, 10 - 20 * p);
                default: return p * (2 - p);
            }
        }
    }

    public abstract class Tweener : Tween
    {
    }

    internal class TweenerCore<T> : Tweener
    {
        readonly DOSetter<T> setter;
        readonly Func<T, T, float, T> lerp;
        T start, end;

        public TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp)
        {
            this.setter = setter; this.end = end; this.duration = duration; this.lerp = lerp;
            // The start value is read when the tween is created. DOTween reads it when the tween
            // first starts playing, so a change made to the target before the next frame is
            // overwritten in this stub, whereas DOTween would tween from the changed value.
            start = getter();
        }

        internal override void Apply(float t) { setter(lerp(start, end, t)); }

        internal override void SwapFrom()
        {
            (start, end) = (end, start);
            setter(start);
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static DOTween() { EngineLoop.AfterUpdate += Update; }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(null, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
        }

        internal static Tweener Add<T>(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            var tween = new TweenerCore<T>(getter, setter, endValue, duration, lerp) { target = target };
            tweens.Add(tween);
            return tween;
        }

        /// <summary>Kills the live tweens whose target is target; returns how many.</summary>
        internal static int KillTarget(object target, bool complete)
        {
            int count = 0;
            foreach (var tween in tweens.ToArray())
            {
                if (tween.active && tween.target == target) { tween.Kill(complete); count++; }
            }
            return count;
        }

        /// <summary>Advances every live tween by the frame's deltaTime; tweens whose target was destroyed end.</summary>
        static void Update()
        {
            foreach (var tween in tweens.ToArray())
            {
                if (!tween.active) continue;
                if (tween.target is UnityEngine.Object o && o == null) tween.active = false;
                else tween.Step(Time.deltaTime);
            }
            tweens.RemoveAll(t => !t.active);
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween; with complete it first jumps to the end and calls OnComplete.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (!t.active) return;
            if (complete) t.Step(float.PositiveInfinity);
            t.active = false;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        /// <summary>Jumps to the given value now and tweens back to where the target was.</summary>
        public static Tweener From(this Tweener t) { t.SwapFrom(); return t; }
    }

    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(target, () => target.position, v => target.position = v, endValue, duration, Lerp);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(target, () => target.localScale, v => target.localScale = v, endValue, duration, Lerp);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>Fades the alpha of the material's colour property.</summary>
        public static Tweener DOFade(this Material target, float endValue, string property, float duration)
        {
            return DOTween.Add(target, () => target.GetColor(property).a,
                a => { var c = target.GetColor(property); c.a = a; target.SetColor(property, c); },
                endValue, duration, (a, b, t) => a + (b - a) * t);
        }

        public static int DOKill(this Component target, bool complete = false) { return DOTween.KillTarget(target, complete); }
        public static int DOKill(this Material target, bool complete = false) { return DOTween.KillTarget(target, complete); }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.Add(target, () => target.alpha, a => target.alpha = a, endValue, duration, (a, b, t) => a + (b - a) * t);
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return DOTween.Add(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration,
                (a, b, t) => a + (b - a) * t);
        }
    }
}
