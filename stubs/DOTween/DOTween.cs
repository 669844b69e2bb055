// Stand-in for DOTween (DG.Tweening): the shortcuts and setup calls the scripts make, run by the engine's
// shared tween runner. Kill is null-safe, as DOTween's is.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InBack, OutBack, InOutBack, OutBounce, InBounce, OutElastic, InElastic, Flash }
    public enum UpdateType { Normal, Late, Fixed, Manual }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }

    /// <summary>DOTween Pro's inspector-made tween component; its settings live in the scene, so DOPlay only marks it played.</summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        [NonSerialized] public bool isPlaying;
        public void DOPlay() => isPlaying = true;
    }

    public class Tween
    {
        internal readonly TweenRun run = new TweenRun();
        public bool IsActive() => !run.killed;
        /// <summary>
        /// IsPlaying makes the same test as IsActive, because this stub has no pause; DOTween gives
        /// false for a tween that is active but paused.
        /// </summary>
        public bool IsPlaying() => !run.killed;
    }
    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// The ease is ignored in this stub, unlike DOTween, which applies it (OutQuad by default).
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.run.unscaled = isIndependentUpdate; return t; }
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate = false) where T : Tween { t.run.unscaled = isIndependentUpdate; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.run.delay = delay; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.run.onComplete = action == null ? null : new Action(action); return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.run.onUpdate = action == null ? null : new Action(action); return t; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) { if (t != null) t.run.Kill(complete); }
    }

    public static class DOTween
    {
        internal static Tweener Make(float duration, UnityEngine.Object target, Action begin, Action<float> apply)
        {
            var t = new Tweener();
            t.run.duration = duration; t.run.target = target; t.run.begin = begin; t.run.apply = apply;
            t.run.Play();
            return t;
        }
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int from = 0;
            return Make(duration, null, () => from = getter(), k => setter((int)Math.Round(from + (endValue - from) * k)));
        }
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = 0;
            return Make(duration, null, () => from = getter(), k => setter(from + (endValue - from) * k));
        }
        /// <summary>
        /// Only a tween's target is compared in this stub; DOTween also matches a tween's id.
        /// </summary>
        public static bool IsTweening(object targetOrId) => Engine.tweens.Exists(t => (object)t.target == targetOrId);
    }

    public static class DOVirtual
    {
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate) =>
            DOTween.Make(duration, null, null, k => onVirtualUpdate(from + (to - from) * k));
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            var t = DOTween.Make(0, null, null, null);
            t.run.delay = delay; t.run.unscaled = ignoreTimeScale; t.run.onComplete = () => callback();
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener V3(Transform tr, Func<Vector3> get, Action<Vector3> set, Vector3 end, float d)
        {
            Vector3 from = default;
            return DOTween.Make(d, tr, () => from = get(), k => set(Vector3.Lerp(from, end, k)));
        }
        public static Tweener DOScale(this Transform t, Vector3 end, float d) => V3(t, () => t.localScale, v => t.localScale = v, end, d);
        public static Tweener DOScale(this Transform t, float end, float d) => DOScale(t, new Vector3(end, end, end), d);
        public static Tweener DOMove(this Transform t, Vector3 end, float d, bool snapping = false) => V3(t, () => t.position, v => t.position = v, end, d);
        public static Tweener DOLocalMove(this Transform t, Vector3 end, float d, bool snapping = false) => V3(t, () => t.localPosition, v => t.localPosition = v, end, d);
        /// <summary>
        /// The end keeps the y and z read at call time, and the whole local position is lerped, so
        /// y and z are overwritten every frame; DOTween's DOLocalMoveX tweens x alone.
        /// </summary>
        public static Tweener DOLocalMoveX(this Transform t, float end, float d, bool snapping = false) =>
            V3(t, () => t.localPosition, v => t.localPosition = v, new Vector3(end, t.localPosition.y, t.localPosition.z), d);
        public static Tweener DOLocalMoveY(this Transform t, float end, float d, bool snapping = false) =>
            V3(t, () => t.localPosition, v => t.localPosition = v, new Vector3(t.localPosition.x, end, t.localPosition.z), d);
        public static Tweener DOAnchorPos(this RectTransform t, Vector2 end, float d, bool snapping = false) =>
            V3(t, () => t.anchoredPosition, v => t.anchoredPosition = v, end, d);
        /// <summary>Moves through the waypoints in turn, each leg taking an equal share of the time.</summary>
        public static Tweener DOPath(this Transform t, Vector3[] path, float d, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            Vector3 from = default;
            // pathType, pathMode, resolution and gizmoColor are ignored, so legs are always
            // straight, where DOTween curves a CatmullRom path; with three waypoints, k 0.5 gives
            // leg 1.5, halfway from the first waypoint to the second.
            return DOTween.Make(d, t, () => from = t.position, k =>
            {
                float leg = k * path.Length;
                int i = Math.Min((int)leg, path.Length - 1);
                t.position = Vector3.Lerp(i == 0 ? from : path[i - 1], path[i], leg - i);
            });
        }
        public static Tweener DOFade(this Graphic g, float end, float d)
        {
            float from = 0;
            return DOTween.Make(d, g, () => from = g.color.a, k => { var c = g.color; c.a = from + (end - from) * k; g.color = c; });
        }
        public static Tweener DOFillAmount(this Image img, float end, float d)
        {
            float from = 0;
            return DOTween.Make(d, img, () => from = img.fillAmount, k => img.fillAmount = from + (end - from) * k);
        }
        /// <summary>Shakes the position sideways by up to strength, fading out, and ends where it started.</summary>
        public static Tweener DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector3 from = default;
            return DOTween.Make(duration, t, () => from = t.position, k =>
                t.position = k >= 1 ? from : from + new Vector3(strength * (1 - k) * (float)Math.Sin(k * vibrato * 2 * Math.PI), 0, 0));
        }
        public static Tweener DOColor(this Graphic g, Color end, float d)
        {
            Color from = default;
            return DOTween.Make(d, g, () => from = g.color, k => g.color = Color.Lerp(from, end, k));
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    internal static class Namespace { }
}
