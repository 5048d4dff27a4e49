// Stand-in for the DOTween tween library: sequences and transform moves that advance with
// game time every frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear }

    public abstract class Tween
    {
        internal float elapsed;
        internal bool paused, killed;
        internal TweenCallback onComplete;

        /// <summary>Advances the tween; true when it has completed.</summary>
        internal abstract bool Advance(float deltaTime);

        public void Pause() { paused = true; }
        public void Kill() { killed = true; }
    }

    public class Tweener : Tween
    {
        internal Transform target;
        internal Vector3 to;
        internal bool onlyY;
        internal float duration;
        Vector3? from;

        internal override bool Advance(float deltaTime)
        {
            if (!target)
            {
                killed = true;
                return false;
            }
            from = from ?? target.position;
            elapsed += deltaTime;
            float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            Vector3 end = onlyY ? new Vector3(target.position.x, to.y, target.position.z) : to;
            Vector3 start = onlyY ? new Vector3(end.x, from.Value.y, end.z) : from.Value;
            target.position = start + (end - start) * t;
            return t >= 1;
        }
    }

    public class Sequence : Tween
    {
        readonly List<(float at, TweenCallback call)> callbacks = new List<(float, TweenCallback)>();
        float length;
        int fired;

        public Sequence AppendCallback(TweenCallback callback)
        {
            callbacks.Add((length, callback));
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            length += interval;
            return this;
        }

        internal override bool Advance(float deltaTime)
        {
            elapsed += deltaTime;
            while (fired < callbacks.Count && callbacks[fired].at <= elapsed) callbacks[fired++].call();
            return elapsed >= length;
        }
    }

    public static class DOTween
    {
        internal static List<Tween> tweens = new List<Tween>();

        public static Sequence Sequence() => Add(new Sequence());

        internal static T Add<T>(T tween) where T : Tween
        {
            tweens.Add(tween);
            return tween;
        }

        /// <summary>Advances every running tween by one frame of game time.</summary>
        internal static void Tick()
        {
            foreach (Tween t in tweens.ToList())
            {
                if (t.killed || t.paused) continue;
                if (t.Advance(Host.Step) && !t.killed)
                {
                    t.killed = true;
                    Host.Try(() => t.onComplete?.Invoke());
                }
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Add(new Tweener { target = target, to = endValue, duration = duration });

        public static Tweener DOMoveY(this Transform target, float endValue, float duration) =>
            DOTween.Add(new Tweener { target = target, to = new Vector3(0, endValue, 0), onlyY = true, duration = duration });
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// The ease is ignored in this stub, so every tween moves at a constant rate. DOTween
        /// applies the given ease and, without SetEase, uses its default ease, OutQuad.
        /// </summary>
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween => tween;

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }
}
