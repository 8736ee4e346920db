// Stand-in for DOTween (DG.Tweening): a tween that turns a transform's local rotation to a
// target over a duration, advanced every frame by a behaviour that the first tween creates.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        internal Transform target;
        internal Quaternion from, to;
        internal float duration, elapsed;
        internal bool active = true;

        // Stops the tween where it is; with complete true it first jumps to the end.
        public void Kill(bool complete)
        {
            if (complete && target != null) target.localRotation = to;
            active = false;
        }

        internal void Step(float deltaTime)
        {
            if (target == null)
            {
                active = false;
                return;
            }
            elapsed += deltaTime;
            float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
            target.localRotation = Quaternion.Slerp(from, to, t);
            if (t >= 1f) active = false;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            var tween = new Tween { target = target, from = target.localRotation, to = Quaternion.Euler(endValue), duration = duration };
            TweenRunner.Add(tween);
            return tween;
        }
    }

    class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (instance == null) instance = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            instance.tweens.Add(tween);
        }

        void Update()
        {
            foreach (var tween in tweens.ToArray())
                if (tween.active) tween.Step(Time.deltaTime);
            tweens.RemoveAll(t => !t.active);
        }
    }
}
