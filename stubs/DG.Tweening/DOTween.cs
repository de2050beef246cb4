// Stand-in for the DOTween tween library (DG.Tweening): timed tweens of transforms, graphics and
// sliders, and sequences of them, advanced with the engine's frames. A tween takes its start value
// when it first runs, calls OnComplete when it ends and stops when its target is destroyed. Eases:
// Linear and OutCirc; any other runs linear.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Unset,
        Linear,
        OutCirc
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public abstract class Tween
    {
        internal UnityEngine.Object target;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease;
        internal bool autoKill = true;
        internal TweenCallback onComplete;
        internal bool killed;
        internal bool complete;
        private bool started;
        private float position;

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        public void Kill(bool complete = false)
        {
            if (complete && !killed && !this.complete) GoTo(FullDuration);
            killed = true;
        }

        internal void GoTo(float p)
        {
            if (killed || complete) return;
            if (target is UnityEngine.Object o && o == null)
            {
                killed = true;
                return;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            position = p;
            bool done = p >= FullDuration;
            float local = 1;
            if (duration > 0 && !done)
            {
                int loop = (int)(p / duration);
                local = (p - loop * duration) / duration;
                if (loopType == LoopType.Yoyo && loop % 2 == 1) local = 1 - local;
            }
            else if (loopType == LoopType.Yoyo && loops > 0 && loops % 2 == 0)
            {
                local = 0;
            }
            // Unset renders linear here; in DOTween each Ease has its own curve and Unset takes
            // the default ease, which is OutQuad unless changed.
            Render(ease == Ease.OutCirc ? (float)Math.Sqrt(1 - (local - 1) * (local - 1)) : local, local * duration);
            if (done)
            {
                complete = true;
                if (autoKill) killed = true;
                onComplete?.Invoke();
            }
        }

        internal void Advance(float dt)
        {
            GoTo(position + dt);
        }

        internal abstract void Startup();

        /// <summary>Shows the tween at eased progress t; time is the unscaled time in this loop.</summary>
        internal abstract void Render(float t, float time);
    }

    public sealed class Tweener : Tween
    {
        internal Func<Action<float>> setup;
        private Action<float> setter;

        internal override void Startup()
        {
            setter = setup();
        }

        internal override void Render(float t, float time)
        {
            setter(t);
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<KeyValuePair<float, Tween>> tweens = new List<KeyValuePair<float, Tween>>();
        private readonly List<KeyValuePair<float, TweenCallback>> callbacks = new List<KeyValuePair<float, TweenCallback>>();
        private int firedCallbacks;

        public Sequence Append(Tween t)
        {
            DOTween.active.Remove(t);
            tweens.Add(new KeyValuePair<float, Tween>(duration, t));
            duration += t.FullDuration;
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            callbacks.Add(new KeyValuePair<float, TweenCallback>(duration, callback));
            return this;
        }

        internal override void Startup()
        {
        }

        internal override void Render(float t, float time)
        {
            time = t * duration;
            foreach (var entry in tweens)
                if (time >= entry.Key) entry.Value.GoTo(time - entry.Key);
            // The count of fired callbacks never goes back to zero, so a looping sequence fires
            // each callback only on its first pass, and its finished tweens stay at their end on
            // later passes; DOTween replays the tweens and fires the callbacks on every loop.
            while (firedCallbacks < callbacks.Count && time >= callbacks[firedCallbacks].Key)
                callbacks[firedCallbacks++].Value();
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        public static Sequence Sequence()
        {
            var s = new Sequence();
            active.Add(s);
            return s;
        }

        internal static Tweener To(UnityEngine.Object target, float duration, Func<Action<float>> setup)
        {
            var t = new Tweener { target = target, duration = duration, setup = setup };
            active.Add(t);
            return t;
        }

        /// <summary>Advances every running tween; called by the engine once a frame.</summary>
        internal static void Tick(float dt)
        {
            foreach (var t in active.ToArray())
                if (!t.killed) t.Advance(dt);
            active.RemoveAll(t => t.killed || t.complete);
        }

        internal static int Kill(object target)
        {
            int n = 0;
            foreach (var t in active)
                if (!t.killed && ReferenceEquals(t.target, target)) { t.killed = true; n++; }
            return n;
        }

        internal static void Clear()
        {
            active.Clear();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static int DOKill(this Component target, bool complete = false)
        {
            // The complete argument is ignored here; DOTween's DOKill(true) first sends each tween
            // to its end, which fires its OnComplete, and then kills it.
            return DOTween.Kill(target);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(target, duration, () => { var s = target.position; return t => target.position = Vector3.Lerp(s, endValue, t); });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, duration, () =>
            {
                var s = target.localPosition;
                return t => target.localPosition = new Vector3(s.x, s.y + (endValue - s.y) * t, s.z);
            });
        }

        /// <summary>
        /// Returns one Tweener here, while DOTween's DOJump returns a Sequence.
        /// </summary>
        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            return DOTween.To(target, duration, () =>
            {
                var s = target.position;
                return t => target.position = Vector3.Lerp(s, endValue, t) + Vector3.up * jumpPower * Math.Abs(Mathf.Sin(t * Mathf.PI * numJumps));
            });
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(target, duration, () =>
            {
                var s = target.eulerAngles;
                return t => target.eulerAngles = new Vector3(Turn(s.x, endValue.x, t), Turn(s.y, endValue.y, t), Turn(s.z, endValue.z, t));
            });
        }

        private static float Turn(float from, float to, float t)
        {
            float delta = ((to - from) % 360 + 540) % 360 - 180;
            return from + delta * t;
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(target, duration, () => { var s = target.localScale; return t => target.localScale = Vector3.Lerp(s, endValue, t); });
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, duration, () =>
            {
                var s = target.localScale;
                return t => target.localScale = new Vector3(s.x, s.y + (endValue - s.y) * t, s.z);
            });
        }

        /// <summary>Shakes the scale by punch, fading out, and ends where it began.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            // Elasticity is ignored here; DOTween uses it to set how far the punch swings back
            // past the starting scale.
            return DOTween.To(target, duration, () =>
            {
                var s = target.localScale;
                return t => target.localScale = s + punch * (Mathf.Sin(t * Mathf.PI * vibrato) * (1 - t));
            });
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return DOTween.To(target, duration, () => { Vector3 s = target.anchoredPosition; return t => target.anchoredPosition = Vector3.Lerp(s, endValue, t); });
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            return DOTween.To(target, duration, () => { Vector3 s = target.sizeDelta; return t => target.sizeDelta = Vector3.Lerp(s, endValue, t); });
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.To(target, duration, () =>
            {
                var s = target.color;
                return t => target.color = new Color(s.r, s.g, s.b, s.a + (endValue - s.a) * t);
            });
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return DOTween.To(target, duration, () => { var s = target.color; return t => target.color = Color.Lerp(s, endValue, t); });
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return DOTween.To(target, duration, () => { var s = target.fillAmount; return t => target.fillAmount = s + (endValue - s) * t; });
        }

        public static Tweener DOValue(this Slider target, float endValue, float duration)
        {
            return DOTween.To(target, duration, () => { var s = target.value; return t => target.value = s + (endValue - s) * t; });
        }
    }
}
