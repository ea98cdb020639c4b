// Replacement for the DOTween tween library (DG.Tweening), which no package registry serves: own
// code written from the game's calls, doing the real tweening. Time advances only when the host
// calls DOTween.Step, as Unity's frame loop would each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// One running change of a value from where it was to a target over a duration.
    /// </summary>
    public class Tween
    {
        internal static readonly List<Tween> running = new List<Tween>();

        private readonly float duration;
        private readonly Action<float> apply;
        private float elapsed;
        private Action onComplete;

        internal Tween (float duration, Action<float> apply)
        {
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        /// <summary>
        /// Runs action when this tween ends.
        /// </summary>
        public Tween OnComplete (Action action)
        {
            onComplete = action;
            return this;
        }

        internal void Step (float deltaTime)
        {
            elapsed += deltaTime;
            float t = duration > 0 ? Math.Min(elapsed / duration, 1) : 1;
            apply(t);
            if (t < 1)
                return;
            running.Remove(this);
            onComplete?.Invoke();
        }
    }

    public static class DOTween
    {
        /// <summary>
        /// Advances every running tween by deltaTime seconds.
        /// </summary>
        public static void Step (float deltaTime)
        {
            foreach (Tween tween in Tween.running.ToArray())
                tween.Step(deltaTime);
        }

        public static Tween DOLocalRotate (this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localEulerAngles;
            return new Tween(duration, t => target.localEulerAngles = start + (endValue - start) * t);
        }

        public static Tween DOLocalMove (this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localPosition;
            return new Tween(duration, t => target.localPosition = start + (endValue - start) * t);
        }

        /// <summary>
        /// Tweens only the alpha of the renderer's colour.
        /// </summary>
        public static Tween DOFade (this SpriteRenderer target, float endValue, float duration)
        {
            float start = target.color.a;
            return new Tween(duration, t =>
            {
                Color color = target.color;
                color.a = start + (endValue - start) * t;
                target.color = color;
            });
        }
    }
}
