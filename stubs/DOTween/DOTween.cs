// This project's own stand-in for DOTween (not that package's code): a tween takes its target's value
// when it starts (after its delay) and moves it to the end value over its duration with its ease, on
// the frame loop's scaled time, or unscaled time after SetUpdate(true); Kill stops it. See README.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>The eases the game picks; a tween without one uses OutQuad, DOTween's default.</summary>
    public enum Ease { Linear, OutQuad, InCubic, OutCubic }

    public abstract partial class Tween
    {
        internal object target;
        internal float duration, delay, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal bool unscaled, active = true, completed;
        internal int createdFrame = Time.frameCount;
        internal Func<Action<float>> start;
        Action<float> apply;

        internal void Advance(float dt)
        {
            if (target is UnityEngine.Object o && !o) { active = false; return; }
            elapsed += dt;
            if (elapsed < delay) return;
            if (apply == null) apply = start();
            float t = duration > 0f ? Mathf.Clamp01((elapsed - delay) / duration) : 1f;
            apply(Eased(t));
            if (t >= 1f) { completed = true; active = false; }
        }

        internal void Kill(bool complete)
        {
            if (complete && active) { if (apply == null) apply = start(); apply(1f); completed = true; }
            active = false;
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
                default: return 1f - (1f - t) * (1f - t);
            }
        }
    }

    public partial class Tweener : Tween
    {
        internal Tweener(object target, float duration, Func<Action<float>> start)
        {
            this.target = target;
            this.duration = duration;
            this.start = start;
            TweenManager.Add(this);
        }
    }

    public static partial class ShortcutExtensions
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
            => new Tweener(target, duration, () => { float from = target.alpha; return e => target.alpha = Mathf.LerpUnclamped(from, endValue, e); });

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
            => new Tweener(target, duration, () =>
            {
                Color from = target.color;
                return e => { var c = target.color; c.a = Mathf.LerpUnclamped(from.a, endValue, e); target.color = c; };
            });

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
            => new Tweener(target, duration, () =>
            {
                Vector2 from = target.anchoredPosition;
                return e =>
                {
                    var p = Vector2.LerpUnclamped(from, endValue, e);
                    target.anchoredPosition = snapping ? new Vector2(Mathf.Round(p.x), Mathf.Round(p.y)) : p;
                };
            });

        /// <summary>Kills the tweens of this target (completing them first if asked); returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false) => TweenManager.Kill(target, complete);
    }

    public static partial class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
    }

    public static partial class TweenExtensions
    {
        /// <summary>For a coroutine: waits while the tween runs (it also ends if killed).</summary>
        public static CustomYieldInstruction WaitForCompletion(this Tween t) => new WaitWhile(() => t.active);
    }
}

namespace DG.Tweening.Core
{
    /// <summary>Runs the live tweens once a frame, after the Update calls.</summary>
    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween t) => tweens.Add(t);

        internal static int Kill(object target, bool complete)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
                if (t.active && ReferenceEquals(t.target, target)) { t.Kill(complete); n++; }
            tweens.RemoveAll(t => !t.active);
            return n;
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Hook()
        {
            EngineHost.Updated += () =>
            {
                foreach (var t in tweens.ToArray())
                    if (t.active && t.createdFrame < Time.frameCount) t.Advance(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
                tweens.RemoveAll(t => !t.active);
            };
            EngineHost.Resetting += () => tweens.Clear();
        }
    }
}
