// Stand-in for DOTween (not the plug-in itself): a path tween on a transform, placed by DOGoto.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum PathType { Linear }
    public enum PathMode { Full3D }
    public enum Ease { Linear }

    public class Tweener
    {
        internal static readonly List<Tweener> all = new List<Tweener>();

        internal Transform target;
        internal List<Vector3> points;
        internal float duration;

        /// <summary>
        /// The ease is ignored here; in DOTween SetEase changes the tween's easing curve.
        /// </summary>
        public Tweener SetEase(Ease ease) { return this; }

        public Tweener SetOptions(bool closePath)
        {
            if (closePath) points.Add(points[0]);
            return this;
        }

        /// <summary>Places the target where the path is after the given time, at constant speed along it.</summary>
        internal void Goto(float time)
        {
            float length = 0;
            for (int i = 1; i < points.Count; i++) length += Vector3.Distance(points[i - 1], points[i]);
            float distance = duration <= 0 ? length : length * Mathf.Clamp(time / duration, 0, 1);
            for (int i = 1; i < points.Count; i++)
            {
                float segment = Vector3.Distance(points[i - 1], points[i]);
                if (distance <= segment && segment > 0)
                {
                    target.position = Vector3.Lerp(points[i - 1], points[i], distance / segment);
                    return;
                }
                distance -= segment;
            }
            target.position = points[points.Count - 1];
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Path type, mode and resolution are ignored, and the tween moves only through DOGoto,
        /// while in DOTween a new tween plays by itself.
        /// </summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution)
        {
            var tween = new Tweener { target = target, duration = duration, points = new[] { target.position }.Concat(path).ToList() };
            Tweener.all.Add(tween);
            return tween;
        }

        public static int DOGoto(this Component target, float to)
        {
            var tweens = Tweener.all.Where(t => t.target == target).ToList();
            foreach (var t in tweens) t.Goto(to);
            return tweens.Count;
        }
    }
}
