// Replacement for the DOTween tween library, written for this project: the tween shortcuts on
// engine objects that the game's scripts call.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Tweener To<T>(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
        {
            T start = default;
            var t = new Tweener { target = target, duration = duration };
            t.begin = () => start = get();
            t.apply = p => set(p >= 1 ? end : lerp(start, end, p));
            TweenManager.Add(t);
            return t;
        }

        public static Tweener DOColor(this Material target, Color endValue, float duration) => To(target, () => target.color, c => target.color = c, endValue, duration, Easing.Lerp);
        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration) => To(target, () => target.color, c => target.color = c, endValue, duration, Easing.Lerp);
        public static Tweener DOFade(this AudioSource target, float endValue, float duration) => To(target, () => target.volume, v => target.volume = v, endValue, duration, Easing.Lerp);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) => To(target, () => target.position, v => target.position = v, endValue, duration, Easing.Lerp);
        public static Tweener DOMoveX(this Transform target, float endValue, float duration) => To(target, () => target.position.x, x => target.position = new Vector3(x, target.position.y, target.position.z), endValue, duration, Easing.Lerp);
        public static Tweener DOMoveZ(this Transform target, float endValue, float duration) => To(target, () => target.position.z, z => target.position = new Vector3(target.position.x, target.position.y, z), endValue, duration, Easing.Lerp);
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) => To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, Easing.Lerp);
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) => To(target, () => target.localPosition.y, y => target.localPosition = new Vector3(target.localPosition.x, y, target.localPosition.z), endValue, duration, Easing.Lerp);
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) => To(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, Easing.Lerp);
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration) => To(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, Easing.Lerp);
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) => To(target, () => target.localScale, v => target.localScale = v, endValue, duration, Easing.Lerp);

        /// <summary>Moves the camera by random offsets of up to strength that shrink to nothing,
        /// ending where it started.</summary>
        public static Tweener DOShakePosition(this Camera target, float duration, float strength, int vibrato, float randomness)
        {
            var origin = new Vector3();
            var random = new System.Random();
            // vibrato and randomness are ignored in this stub, which draws a new random offset
            // every frame. In DOTween, vibrato sets how many shakes there are and randomness how
            // much their direction varies.
            Func<float> offset = () => ((float)random.NextDouble() * 2 - 1) * strength;
            var t = new Tweener { target = target, duration = duration, ease = Ease.Linear };
            t.begin = () => origin = target.transform.position;
            t.apply = p => target.transform.position = origin + new Vector3(offset(), offset(), 0) * (1 - p);
            TweenManager.Add(t);
            return t;
        }

        public static int DOKill(this Component target) => TweenManager.Kill(target);
        public static int DOKill(this Material target) => TweenManager.Kill(target);
    }
}
