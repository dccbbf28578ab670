// Replacement for the DOTween tween library, written for this project: the list of running tweens,
// stepped once a frame by the engine's loop.
using System;
using System.Collections.Generic;
using DG.Tweening.Plugins;

namespace DG.Tweening.Core
{
    public static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static TweenManager()
        {
            UnityEngine.Engine.AfterUpdate += Step;
        }

        internal static void Add(Tween t) => tweens.Add(t);

        internal static int Kill(object target)
        {
            int killed = 0;
            foreach (var t in tweens)
                if (!t.killed && ReferenceEquals(t.target, target))
                {
                    t.killed = true;
                    killed++;
                }
            tweens.RemoveAll(t => t.killed);
            return killed;
        }

        /// <summary>A tween waits out its delay, takes its start value, moves to the end value
        /// over its duration and then runs its callback once. One whose target was destroyed stops
        /// without it.</summary>
        static void Step(float deltaTime)
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.killed) continue;
                if (t.target is UnityEngine.Object o && !o)
                {
                    t.killed = true;
                    continue;
                }
                t.elapsed += deltaTime;
                if (t.elapsed < t.delay) continue;
                if (!t.started)
                {
                    t.started = true;
                    t.begin();
                }
                float progress = t.duration <= 0 ? 1 : Math.Min(1, (t.elapsed - t.delay) / t.duration);
                t.apply(progress >= 1 ? 1 : Easing.Evaluate(t.ease, progress));
                if (progress >= 1)
                {
                    t.killed = true;
                    try { t.onComplete?.Invoke(); }
                    catch (Exception e) { UnityEngine.Debug.LogException(e); }
                }
            }
            tweens.RemoveAll(t => t.killed);
        }
    }
}
