// Replacement for the DOTween tween library, written for this project (DOTween can't be had here):
// tweens, their settings and DOTween.Kill. Tweens advance on the engine's frame loop.
using System;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { OutQuad, Linear, InCubic, InOutCubic, InBounce }

    public class Tween
    {
        internal object target;
        internal float delay, duration, elapsed;
        internal Ease ease;
        internal TweenCallback onComplete;
        internal bool started, killed;
        /// <summary>Takes the start value, when the delay has ended.</summary>
        internal Action begin;
        /// <summary>Sets the value for an eased progress from 0 to 1.</summary>
        internal Action<float> apply;
    }

    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        /// <summary>A second call replaces the first callback.</summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }
    }

    public static class DOTween
    {
        /// <summary>Stops the target's tweens without their callbacks.</summary>
        public static int Kill(object targetOrId) => TweenManager.Kill(targetOrId);
    }
}
