// Small working replacement for DOTween (DG.Tweening): sequences and the transform tweens the game calls (DOJump, DOScale,
// DOKill), driven by the engine stand-in's frame loop with scaled time, so the object really moves and scales.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Unset, Linear, InSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, InOutCubic }

    public class Tween
    {
        internal Transform target;
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1, loopsDone;
        internal bool started, killed;
        internal Action begin;
        internal Action<float> apply;

        // Advances by dt; returns true when the tween has ended.
        internal virtual bool Advance(float dt)
        {
            if (killed) return true;
            if (target == null && !(this is Sequence)) return true;
            if (!started) { started = true; if (begin != null) begin(); }
            elapsed += dt;
            float t = duration <= 0 ? 1f : Mathf.Clamp01(elapsed / duration);
            apply(Eased(t));
            if (t < 1f) return false;
            if (loops < 0 || ++loopsDone < loops) { elapsed = 0; started = false; return false; }
            return true;
        }
        internal float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                // InSine and InCubic use t*t here, and the InOut kinds use a quadratic in-out,
                // unlike DOTween, which uses real sine and cubic curves.
                case Ease.InQuad: case Ease.InSine: case Ease.InCubic: return t * t;
                case Ease.InOutQuad: case Ease.InOutSine: case Ease.InOutCubic: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                default: return 1 - (1 - t) * (1 - t);
            }
        }
        public Tween SetLoops(int count) { loops = count == 0 ? 1 : count; return this; }
        /// <summary>
        /// complete is ignored and the tween stops where it is, unlike DOTween, whose Kill(true)
        /// first sets the tween to its end value.
        /// </summary>
        public void Kill(bool complete = false) { killed = true; }
    }

    public sealed class Sequence : Tween
    {
        readonly List<Tween> items = new List<Tween>();
        int current;

        public Sequence Append(Tween t)
        {
            DOTween.running.Remove(t);
            items.Add(t);
            return this;
        }
        /// <summary>
        /// Sets the ease on every tween appended so far, unlike DOTween, where a sequence's ease
        /// shapes the whole timeline and the inner tweens keep their own.
        /// </summary>
        public Sequence SetEase(Ease e) { ease = e; foreach (var t in items) t.ease = e; return this; }
        public new Sequence SetLoops(int count) { base.SetLoops(count); return this; }
        public Sequence Play() { return this; }
        internal bool Holds(Transform tr) { return items.Exists(t => t.target == tr); }

        internal override bool Advance(float dt)
        {
            if (killed) return true;
            while (current < items.Count)
            {
                var t = items[current];
                if (!t.Advance(dt)) return false;
                dt = 0;
                current++;
            }
            if (loops < 0 || ++loopsDone < loops)
            {
                current = 0;
                foreach (var t in items) { t.elapsed = 0; t.started = false; t.loopsDone = 0; }
                return false;
            }
            return true;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> running = new List<Tween>();
        static bool hooked;

        public static void Init()
        {
            if (hooked) return;
            hooked = true;
            Host.Updating += Update;
            Host.Resetting += running.Clear;
        }
        public static Sequence Sequence() { return Add(new Sequence()); }
        internal static T Add<T>(T t) where T : Tween { Init(); running.Add(t); return t; }
        static void Update()
        {
            foreach (var t in running.ToArray())
                if (t.Advance(Time.deltaTime)) running.Remove(t);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            var t = new Tween { target = target, duration = duration, ease = Ease.Linear };
            Vector3 from = Vector3.zero;
            int jumps = Math.Max(1, numJumps);
            t.begin = () => from = target.position;
            t.apply = k =>
            {
                float phase = k * jumps % 1f;
                if (k >= 1f) phase = 0f;
                var p = Vector3.Lerp(from, endValue, k) + Vector3.up * (jumpPower * 4f * phase * (1f - phase));
                target.position = snapping ? new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z)) : p;
            };
            return DOTween.Add(t);
        }
        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            var t = new Tween { target = target, duration = duration };
            Vector3 from = Vector3.zero;
            t.begin = () => from = target.localScale;
            t.apply = k => target.localScale = Vector3.LerpUnclamped(from, endValue, k);
            return DOTween.Add(t);
        }
        public static int DOKill(this Transform target, bool complete = false)
        {
            int n = 0;
            foreach (var t in DOTween.running.ToArray())
                if (t.target == target || t is Sequence && ((Sequence)t).Holds(target)) { t.Kill(complete); DOTween.running.Remove(t); n++; }
            return n;
        }
    }
}
