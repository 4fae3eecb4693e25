// Host side only, not Unity's API: the scene's objects, and frames run on a simulated clock, so that a
// minute of play runs at once. Each frame sends Start (once) and Update, resumes coroutines that are due,
// then advances the tweens.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.1f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs frames for the given seconds of play.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)System.Math.Round(seconds / Step); i > 0; i--) Frame();
        }

        /// <summary>Empties the scene, as loading a new one does.</summary>
        public static void Clear()
        {
            objects.Clear();
            coroutines.Clear();
            DG.Tweening.DOTween.tweens.Clear();
        }

        private static void Frame()
        {
            Time.time += Step;
            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToArray();
            foreach (var component in live.Where(c => !c.started)) { component.started = true; component.Send("Start"); }
            foreach (var component in live) component.Send("Update");
            foreach (var coroutine in coroutines.ToArray()) if (!coroutine.stopped && Time.time + 0.001f >= coroutine.resumeAt) Resume(coroutine);
            coroutines.RemoveAll(c => c.stopped);
            DG.Tweening.DOTween.Update(Step);
        }

        // Runs the coroutine to its next yield; one stopped meanwhile, even from inside, is not resumed.
        internal static void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext()) coroutine.stopped = true;
            coroutine.resumeAt = Time.time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : Step / 2);
        }
    }
}
