// Stand-in for the DOTween plug-in's shortcut and settings extension methods.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Motion here is linear, whereas DOTween eases every shortcut tween with its default ease
        /// (OutQuad unless changed), so intermediate positions differ even though the end values
        /// match.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = default(Vector3);
            return new Tweener(target, duration, () => from = target.position, t => target.position = Lerp(from, endValue, t));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = default(Vector3);
            return new Tweener(target, duration, () => from = target.localPosition, t => target.localPosition = Lerp(from, endValue, t));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float from = 0;
            return new Tweener(target, duration, () => from = target.localPosition.x, t =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(Lerp(from, endValue, t), p.y, p.z);
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float from = 0;
            return new Tweener(target, duration, () => from = target.localPosition.y, t =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(p.x, Lerp(from, endValue, t), p.z);
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 from = default(Vector3);
            return new Tweener(target, duration, () => from = target.localScale,
                t => target.localScale = Lerp(from, new Vector3(endValue, endValue, endValue), t));
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            float from = 0;
            return new Tweener(target, duration, () => from = target.localScale.x, t =>
            {
                Vector3 s = target.localScale;
                target.localScale = new Vector3(Lerp(from, endValue, t), s.y, s.z);
            });
        }

        /// <summary>
        /// Moves from the current position through the points in order, each leg taking an equal share of the
        /// duration (so repeated points hold the object still). Orientation (PathMode) is not modelled.
        /// </summary>
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode)
        {
            Vector3 start = default(Vector3);
            return new Tweener(target, duration, () => start = target.position, t =>
            {
                if (path.Length == 0)
                {
                    return;
                }
                float leg = t * path.Length;
                int i = System.Math.Min((int)leg, path.Length - 1);
                target.position = Lerp(i == 0 ? start : path[i - 1], path[i], leg - i);
            });
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            Color from = default(Color);
            return new Tweener(target, duration, () => from = target.color, t => target.color = new Color(
                Lerp(from.r, endValue.r, t), Lerp(from.g, endValue.g, t), Lerp(from.b, endValue.b, t), Lerp(from.a, endValue.a, t)));
        }

        private static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * t;
        }

        private static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t));
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// The ease argument is ignored and the tween stays linear, unlike DOTween, which applies
        /// the chosen ease curve to the tween's progress.
        /// </summary>
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }

        public static Sequence Append(this Sequence sequence, Tween tween)
        {
            sequence.Add(tween);
            return sequence;
        }

        public static Sequence AppendCallback(this Sequence sequence, TweenCallback callback)
        {
            sequence.Add(callback);
            return sequence;
        }
    }
}
