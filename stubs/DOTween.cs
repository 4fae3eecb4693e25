// Stand-in for DOTween (DG.Tweening): tweens that move a value from where it is when they start to
// their target over their seconds, advanced by the engine's frames, and sequences that play theirs in turn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType { Restart }

    public abstract class Tween
    {
        private int loops = 1, loopsDone;
        private TweenCallback onComplete;

        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

        /// <summary>-1 loops forever; Restart rewinds to the start values before each loop.</summary>
        public Tween SetLoops(int loops, LoopType loopType) { this.loops = loops; return this; }

        // Plays dt seconds on; gives the time left over once it has completed, or -1 while it plays.
        internal float Advance(float dt)
        {
            while (true)
            {
                float left = Play(dt);
                if (left < 0) return -1;
                if (loops == -1 || ++loopsDone < loops) { Rewind(); dt = left; continue; }
                onComplete?.Invoke();
                return left;
            }
        }

        internal abstract float Play(float dt);
        internal virtual void Rewind() => loopsDone = 0;
    }

    /// <summary>One value moved from its start to its target.</summary>
    internal class Tweener : Tween
    {
        private readonly float duration;
        private readonly Action begin;
        private readonly Action<float> apply;
        private float elapsed;
        private bool started;

        internal Tweener(float duration, Action begin, Action<float> apply)
        {
            this.duration = duration; this.begin = begin; this.apply = apply;
            DOTween.tweens.Add(this);
        }

        internal override float Play(float dt)
        {
            if (!started) { started = true; begin(); }
            elapsed += dt;
            // Interpolates linearly; DOTween's default ease is OutQuad, so real tweens slow down
            // toward their end.
            apply(Math.Min(1, elapsed / duration));
            return elapsed < duration - 0.001f ? -1 : Math.Max(0, elapsed - duration);
        }

        internal override void Rewind() { base.Rewind(); elapsed = 0; }
    }

    public class Sequence : Tween
    {
        private readonly List<Tween> tweens = new List<Tween>();
        private int index;

        public Sequence Append(Tween t)
        {
            DOTween.tweens.Remove(t);
            tweens.Add(t);
            return this;
        }

        internal override float Play(float dt)
        {
            for (; index < tweens.Count; index++)
            {
                dt = tweens[index].Advance(dt);
                if (dt < 0) return -1;
            }
            return dt;
        }

        internal override void Rewind()
        {
            base.Rewind();
            index = 0;
            tweens.ForEach(t => t.Rewind());
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            tweens.Add(sequence);
            return sequence;
        }

        internal static void Update(float dt)
        {
            foreach (var tween in tweens.ToArray())
                if (tweens.Contains(tween) && tween.Advance(dt) >= 0) tweens.Remove(tween);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float from = 0;
            return new Tweener(duration, () => from = target.localPosition.y,
                t => target.localPosition = new Vector3(target.localPosition.x, from + (endValue - from) * t, target.localPosition.z));
        }

        /// <summary>
        /// Tweens rotation, which this stub's Transform has in place of localRotation; DOTween's
        /// DOLocalRotate tweens localRotation, the rotation relative to the parent.
        /// </summary>
        public static Tween DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = default;
            return new Tweener(duration, () => from = target.rotation.eulerAngles,
                t => target.rotation.eulerAngles = new Vector3(from.x + (endValue.x - from.x) * t, from.y + (endValue.y - from.y) * t, from.z + (endValue.z - from.z) * t));
        }
    }
}
