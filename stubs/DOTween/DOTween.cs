// Stand-in for DOTween (DG.Tweening): a small working tween engine with the calls the project
// makes, driven by EngineHost.Frame. A tween of a destroyed target stops; a duration of 0
// completes on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public enum Ease { Linear, InSine, InQuad, OutQuad, InBack, OutBack, OutQuart, OutQuint, OutBounce }
    public enum LoopType { Restart, Yoyo }

    public class Tween
    {
        internal object target;
        internal bool killed;
        readonly float duration;
        readonly Func<Action<float>> begin;
        Action<float> apply;
        float delay, elapsed;
        int loops = 1;
        LoopType loopType;
        Ease ease = Ease.OutQuad;
        TweenCallback onComplete;

        // begin runs when the tween starts (after its delay) and returns what applies an eased
        // progress, so start values are read at that moment, as DOTween does.
        internal Tween(object target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            TweenManager.tweens.Add(this);
        }

        public Tween SetEase(Ease value) { ease = value; return this; }
        /// <summary>
        /// DOTween treats a count of -1 as endless looping. Here it makes duration times loops
        /// negative, so the tween ends on its first running step and shows its end value.
        /// </summary>
        public Tween SetLoops(int count, LoopType type = LoopType.Restart) { loops = count; loopType = type; return this; }
        public Tween SetDelay(float seconds) { delay = seconds; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

        /// <summary>Advances the tween; true when it is over.</summary>
        internal bool Step(float deltaTime)
        {
            if (killed || target is UnityEngine.Object o && o == null)
                return true;
            delay -= deltaTime;
            if (delay > 0)
                return false;
            elapsed -= delay;
            delay = 0;
            apply ??= begin();
            if (elapsed >= duration * loops)
            {
                apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0f : 1f);
                onComplete?.Invoke();
                return true;
            }
            int loop = (int)(elapsed / duration);
            float t = elapsed / duration - loop;
            apply(Evaluate(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - t : t));
            return false;
        }

        float Evaluate(float t)
        {
            const float back = 1.70158f;
            switch (ease)
            {
                case Ease.InSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return 1 - (1 - t) * (1 - t);
                case Ease.InBack: return t * t * ((back + 1) * t - back);
                case Ease.OutBack: return 1 + (t - 1) * (t - 1) * ((back + 1) * (t - 1) + back);
                case Ease.OutQuart: return 1 - (float)Math.Pow(1 - t, 4);
                case Ease.OutQuint: return 1 - (float)Math.Pow(1 - t, 5);
                case Ease.OutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
                    if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
                    return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
                default: return t;
            }
        }
    }

    internal static class TweenManager
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static void Update(float deltaTime)
        {
            foreach (Tween t in tweens.ToArray())
                if (t.Step(deltaTime))
                    tweens.Remove(t);
        }

        internal static int Kill(object target)
        {
            int count = 0;
            foreach (Tween t in tweens.ToArray())
                if (ReferenceEquals(t.target, target))
                {
                    t.killed = true;
                    tweens.Remove(t);
                    count++;
                }
            return count;
        }
    }

    public static class DOTween
    {
        public static Tween To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => new Tween(null, duration, () => { float from = getter(); return p => setter(from + (endValue - from) * p); });
    }

    public static class ShortcutExtensions
    {
        static Tween Move(Transform t, float duration, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end)
            => new Tween(t, duration, () => { Vector3 from = get(), to = end(from); return p => set(from + (to - from) * p); });

        public static Tween DOMove(this Transform t, Vector3 endValue, float duration)
            => Move(t, duration, () => t.position, v => t.position = v, from => endValue);
        public static Tween DOMoveY(this Transform t, float endValue, float duration)
            => Move(t, duration, () => t.position, v => t.position = new Vector3(t.position.x, v.y, t.position.z), from => new Vector3(from.x, endValue, from.z));
        public static Tween DOLocalMove(this Transform t, Vector3 endValue, float duration)
            => Move(t, duration, () => t.localPosition, v => t.localPosition = v, from => endValue);
        public static Tween DOLocalMoveX(this Transform t, float endValue, float duration)
            => Move(t, duration, () => t.localPosition, v => t.localPosition = new Vector3(v.x, t.localPosition.y, t.localPosition.z), from => new Vector3(endValue, from.y, from.z));
        public static Tween DOLocalMoveY(this Transform t, float endValue, float duration)
            => Move(t, duration, () => t.localPosition, v => t.localPosition = new Vector3(t.localPosition.x, v.y, t.localPosition.z), from => new Vector3(from.x, endValue, from.z));
        public static Tween DOScale(this Transform t, Vector3 endValue, float duration)
            => Move(t, duration, () => t.localScale, v => t.localScale = v, from => endValue);
        public static Tween DOScale(this Transform t, float endValue, float duration)
            => t.DOScale(new Vector3(endValue, endValue, endValue), duration);

        /// <summary>Adds its own share of the move on top of whatever else moves the transform.</summary>
        public static Tween DOBlendableMoveBy(this Transform t, Vector3 byValue, float duration)
            => new Tween(t, duration, () => { float done = 0; return p => { t.position = t.position + byValue * (p - done); done = p; }; });

        /// <summary>
        /// DOTween's DOKill also takes an optional flag that jumps the killed tweens to their end.
        /// Here the tweens are only stopped, and the transform stays where it is.
        /// </summary>
        public static int DOKill(this Transform t) => TweenManager.Kill(t);

        /// <summary>Plays paused tweens of the camera forward; tweens here are never paused.</summary>
        public static int DOPlayForward(this Camera camera) => 0;

        /// <summary>
        /// Vibrato, randomness and snapping are ignored here. Each step sets a fresh random offset
        /// of up to strength, which shrinks linearly to none at the end. DOTween uses vibrato to
        /// set how often it shakes and snapping to round to whole values.
        /// </summary>
        public static Tween DOShakePosition(this Camera camera, float duration, float strength, int vibrato, float randomness, bool snapping)
        {
            Transform t = camera.transform;
            var shake = new System.Random();
            return new Tween(camera, duration, () =>
            {
                Vector3 from = t.localPosition;
                return p =>
                {
                    float s = p >= 1 ? 0 : strength * (1 - p);
                    t.localPosition = from + new Vector3((float)(shake.NextDouble() * 2 - 1) * s, (float)(shake.NextDouble() * 2 - 1) * s, 0);
                };
            }).SetEase(Ease.Linear);
        }
    }
}
