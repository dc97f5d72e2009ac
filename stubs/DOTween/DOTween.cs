// Stands in for DOTween (DG.Tweening, DG.Tweening.Core): a small working tween engine for the members the
// game calls. Tweens are fire-and-forget: they advance every frame (game time) through a hidden
// MonoBehaviour on a "[DOTween]" object kept with DontDestroyOnLoad (made on demand, made again after
// PlayerLoop.Reset), start after their delay (taking the start value then), ease OutQuad, and fire
// OnComplete at the end. SetId / DOTween.Kill(id, complete) match ids by equality; complete jumps to the end
// value and fires OnComplete. A tween whose target has been destroyed is killed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum RotateMode
    {
        /// <summary>The shortest way, never beyond 360 degrees.</summary>
        Fast = 0,
        /// <summary>From the current angles to the end angles as given, so more than a full turn is possible.</summary>
        FastBeyond360 = 1
    }

    /// <summary>One tween: begin takes the start value when the tween starts, apply sets the value at eased
    /// time t (DOTween's Tween and Tweener in one; the game never names either).</summary>
    public sealed class Tweener
    {
        internal object m_Id;
        internal readonly object m_Target;
        internal float m_Delay;
        internal readonly float m_Duration;
        internal float m_Elapsed;
        internal bool m_Started;
        internal bool m_Killed;
        internal bool m_Linear;
        internal TweenCallback m_OnComplete;
        readonly Action m_Begin;
        readonly Action<float> m_Apply;

        internal Tweener(object target, float duration, Action begin, Action<float> apply)
        {
            m_Target = target;
            m_Duration = duration;
            m_Begin = begin;
            m_Apply = apply;
        }

        /// <summary>Takes the start value the first time only.</summary>
        internal void Start()
        {
            if (m_Started)
                return;
            m_Started = true;
            m_Begin();
        }

        internal void Apply(float t) => m_Apply(t);
        internal float Ease(float t) => m_Linear ? t : t * (2f - t);
    }

    /// <summary>The hidden behaviour that advances the tweens every frame.</summary>
    internal sealed class DOTweenDriver : MonoBehaviour
    {
        internal readonly List<Tweener> m_Tweens = new List<Tweener>();

        void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tweener t in m_Tweens.ToArray())
            {
                if (t.m_Killed)
                    continue;
                if (t.m_Target is UnityEngine.Object o && o == null)
                {
                    Kill(t, false);
                    continue;
                }
                t.m_Elapsed += dt;
                if (t.m_Elapsed < t.m_Delay)
                    continue;
                float p = t.m_Duration <= 0f ? 1f : Math.Min(1f, (t.m_Elapsed - t.m_Delay) / t.m_Duration);
                try
                {
                    t.Start();
                    t.Apply(t.Ease(p));
                }
                catch (Exception e)
                {
                    Debug.LogExceptionInternal(e);
                    Kill(t, false);
                    continue;
                }
                if (p >= 1f)
                    Kill(t, true);
            }
        }

        /// <summary>Removes the tween; with complete, first sets its end value and fires OnComplete.</summary>
        internal void Kill(Tweener t, bool complete)
        {
            t.m_Killed = true;
            m_Tweens.Remove(t);
            if (!complete)
                return;
            try
            {
                t.Start();
                t.Apply(1f);
                t.m_OnComplete?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogExceptionInternal(e);
            }
        }
    }

    public static class DOTween
    {
        static DOTweenDriver s_Driver;

        static DOTweenDriver Driver
        {
            get
            {
                if (s_Driver == null)
                {
                    var go = new GameObject("[DOTween]");
                    UnityEngine.Object.DontDestroyOnLoad(go);
                    s_Driver = go.AddComponent<DOTweenDriver>();
                }
                return s_Driver;
            }
        }

        internal static Tweener Add(object target, float duration, Action begin, Action<float> apply)
        {
            var t = new Tweener(target, duration, begin, apply);
            Driver.m_Tweens.Add(t);
            return t;
        }

        /// <summary>A float tween from the value get gives when the tween starts to endValue.</summary>
        internal static Tweener AddFloat(object target, Func<float> get, Action<float> set, float endValue, float duration)
        {
            float start = 0f;
            return Add(target, duration, () => start = get(), t => set(start + (endValue - start) * t));
        }

        /// <summary>A Vector3 tween from the value get gives when the tween starts to endValue.</summary>
        internal static Tweener AddVector3(object target, Func<Vector3> get, Action<Vector3> set, Vector3 endValue, float duration)
        {
            Vector3 start = default(Vector3);
            return Add(target, duration, () => start = get(), t => set(Vector3.Lerp(start, endValue, t)));
        }

        /// <summary>Kills the tweens whose id equals targetOrId or whose target is targetOrId; with complete,
        /// each first jumps to its end value and fires OnComplete.</summary>
        public static void Kill(object targetOrId, bool complete = false)
        {
            if (s_Driver == null || targetOrId == null)
                return;
            foreach (Tweener t in s_Driver.m_Tweens.ToArray())
                if (!t.m_Killed && (Equals(t.m_Id, targetOrId) || ReferenceEquals(t.m_Target, targetOrId)))
                    s_Driver.Kill(t, complete);
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            AddFloat(null, () => getter(), v => setter(v), endValue, duration);

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int start = 0;
            return Add(null, duration, () => start = getter(),
                       t => setter((int)Math.Round(start + (endValue - start) * (double)t)));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static Tweener SetId(this Tweener t, object objectId)
        {
            t.m_Id = objectId;
            return t;
        }

        public static Tweener SetDelay(this Tweener t, float delay)
        {
            t.m_Delay = delay;
            return t;
        }

        public static Tweener OnComplete(this Tweener t, TweenCallback action)
        {
            t.m_OnComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            DOTween.AddVector3(target, () => target.position, v => target.position = Snap(v, snapping), endValue, duration);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            DOTween.AddVector3(target, () => target.localPosition, v => target.localPosition = Snap(v, snapping), endValue, duration);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.AddFloat(target, () => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                p.y = snapping ? (float)Math.Round(y) : y;
                target.localPosition = p;
            }, endValue, duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTween.AddVector3(target, () => target.localScale, v => target.localScale = v, endValue, duration);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Rotate(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, mode);

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Rotate(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, mode);

        /// <summary>Shakes the scale out by punch and back, vibrato times, ending at the start scale.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            Vector3 start = default(Vector3);
            Tweener tw = DOTween.Add(target, duration, () => start = target.localScale, t =>
            {
                float wave = (float)Math.Sin(t * Math.PI * Math.Max(1, vibrato));
                if (wave < 0f)
                    wave *= Mathf.Clamp01(elasticity);
                target.localScale = start + punch * (wave * (1f - t));
            });
            tw.m_Linear = true;
            return tw;
        }

        /// <summary>Turns the angles get gives when the tween starts by the change that mode takes to endValue.</summary>
        static Tweener Rotate(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 endValue, float duration, RotateMode mode)
        {
            Vector3 start = default(Vector3), change = default(Vector3);
            return DOTween.Add(target, duration, () =>
            {
                start = get();
                change = mode == RotateMode.FastBeyond360
                    ? new Vector3(endValue.x - start.x, endValue.y - start.y, endValue.z - start.z)
                    : new Vector3(Shortest(endValue.x - start.x), Shortest(endValue.y - start.y), Shortest(endValue.z - start.z));
            }, t => set(start + change * t));
        }

        static float Shortest(float d)
        {
            d %= 360f;
            if (d > 180f) d -= 360f;
            if (d < -180f) d += 360f;
            return d;
        }

        static Vector3 Snap(Vector3 v, bool snapping) =>
            snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOFade(this Image target, float endValue, float duration) =>
            DOTween.AddFloat(target, () => target.color.a, a =>
            {
                Color c = target.color;
                c.a = a;
                target.color = c;
            }, endValue, duration);

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            DOTween.AddFloat(target, () => target.alpha, a => target.alpha = a, endValue, duration);

        public static Tweener DOPivotX(this RectTransform target, float endValue, float duration) =>
            DOTween.AddFloat(target, () => target.pivot.x, x => target.pivot = new Vector2(x, target.pivot.y), endValue, duration);
    }
}
