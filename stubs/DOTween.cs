// Stand-in for DOTween (DG.Tweening), the tweening library: a value moves linearly to its end over
// scaled time, stepped by the engine's frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener
    {
        internal Action<float> setter;
        internal float start, end, duration, elapsed;
    }

    public static class DOTween
    {
        internal static List<Tweener> tweens = new List<Tweener>();

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            var tween = new Tweener { setter = setter, start = getter(), end = endValue, duration = duration };
            tweens.Add(tween);
            return tween;
        }

        internal static void Step(float deltaTime)
        {
            foreach (var tween in tweens.ToList())
            {
                tween.elapsed += deltaTime;
                float t = Math.Min(1f, tween.elapsed / tween.duration);
                // Values move linearly, while DOTween's default ease is OutQuad. A 0-to-50 rise is
                // at 25 halfway here but further along there.
                tween.setter(tween.start + (tween.end - tween.start) * t);
                if (t >= 1f) tweens.Remove(tween);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            DOTween.To(() => target.localScale.x, scale => target.localScale = new Vector3(scale, scale, scale), endValue, duration);
    }
}
