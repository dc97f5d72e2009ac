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

    public abstract class Tween
    {
        internal object m_Id;
        internal object m_Target;
        internal float m_Delay;
        internal float m_Duration;
        internal float m_Elapsed;
        internal bool m_Started;
        internal bool m_Killed;
        internal bool m_Linear;
        internal TweenCallback m_OnComplete;

        internal abstract void Begin();
        internal abstract void Apply(float t);

        internal float Ease(float t) => m_Linear ? t : t * (2f - t);
    }

    public abstract class Tweener : Tween
    {
    }

    /// <summary>A tween given as "take the start value" and "set the value at eased time t".</summary>
    internal sealed class ValueTweener : Tweener
    {
        readonly Action m_Begin;
        readonly Action<float> m_Apply;

        internal ValueTweener(object target, float duration, Action begin, Action<float> apply)
        {
            m_Target = target;
            m_Duration = duration;
            m_Begin = begin;
            m_Apply = apply;
        }

        internal override void Begin() => m_Begin();
        internal override void Apply(float t) => m_Apply(t);
    }

    /// <summary>The hidden behaviour that advances the tweens every frame.</summary>
    internal sealed class DOTweenDriver : MonoBehaviour
    {
        internal readonly List<Tween> m_Tweens = new List<Tween>();

        void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in m_Tweens.ToArray())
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
                    if (!t.m_Started)
                    {
                        t.m_Started = true;
                        t.Begin();
                    }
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
        internal void Kill(Tween t, bool complete)
        {
            t.m_Killed = true;
            m_Tweens.Remove(t);
            if (!complete)
                return;
            try
            {
                if (!t.m_Started)
                {
                    t.m_Started = true;
                    t.Begin();
                }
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

        internal static Tweener Add(Tween t)
        {
            Driver.m_Tweens.Add(t);
            return (Tweener)t;
        }

        internal static Tweener Add(object target, float duration, Action begin, Action<float> apply) =>
            Add(new ValueTweener(target, duration, begin, apply));

        /// <summary>Kills the tweens whose id equals targetOrId or whose target is targetOrId; with complete,
        /// each first jumps to its end value and fires OnComplete. Returns how many were killed.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            if (s_Driver == null || targetOrId == null)
                return 0;
            int n = 0;
            foreach (Tween t in s_Driver.m_Tweens.ToArray())
            {
                if (t.m_Killed || !(Equals(t.m_Id, targetOrId) || ReferenceEquals(t.m_Target, targetOrId)))
                    continue;
                s_Driver.Kill(t, complete);
                n++;
            }
            return n;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = 0f;
            return Add(null, duration, () => start = getter(), t => setter(start + (endValue - start) * t));
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int start = 0;
            return Add(null, duration, () => start = getter(),
                       t => setter((int)Math.Round(start + (endValue - start) * (double)t)));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetId<T>(this T t, object objectId) where T : Tween
        {
            t.m_Id = objectId;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.m_Delay = delay;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.m_OnComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = default(Vector3);
            return DOTween.Add(target, duration, () => start = target.position,
                               t => target.position = Snap(Vector3.Lerp(start, endValue, t), snapping));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = default(Vector3);
            return DOTween.Add(target, duration, () => start = target.localPosition,
                               t => target.localPosition = Snap(Vector3.Lerp(start, endValue, t), snapping));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0f;
            return DOTween.Add(target, duration, () => start = target.localPosition.y, t =>
            {
                Vector3 p = target.localPosition;
                p.y = start + (endValue - start) * t;
                if (snapping)
                    p.y = (float)Math.Round(p.y);
                target.localPosition = p;
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = default(Vector3);
            return DOTween.Add(target, duration, () => start = target.localScale,
                               t => target.localScale = Vector3.Lerp(start, endValue, t));
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = default(Vector3), change = default(Vector3);
            return DOTween.Add(target, duration, () =>
            {
                start = target.eulerAngles;
                change = Change(start, endValue, mode);
            }, t => target.eulerAngles = start + change * t);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = default(Vector3), change = default(Vector3);
            return DOTween.Add(target, duration, () =>
            {
                start = target.localEulerAngles;
                change = Change(start, endValue, mode);
            }, t => target.localEulerAngles = start + change * t);
        }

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

        static Vector3 Change(Vector3 from, Vector3 to, RotateMode mode)
        {
            if (mode == RotateMode.FastBeyond360)
                return new Vector3(to.x - from.x, to.y - from.y, to.z - from.z);
            return new Vector3(Shortest(to.x - from.x), Shortest(to.y - from.y), Shortest(to.z - from.z));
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
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            float start = 0f;
            return DOTween.Add(target, duration, () => start = target.color.a, t =>
            {
                Color c = target.color;
                c.a = start + (endValue - start) * t;
                target.color = c;
            });
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float start = 0f;
            return DOTween.Add(target, duration, () => start = target.alpha,
                               t => target.alpha = start + (endValue - start) * t);
        }

        public static Tweener DOPivotX(this RectTransform target, float endValue, float duration)
        {
            float start = 0f;
            return DOTween.Add(target, duration, () => start = target.pivot.x,
                               t => target.pivot = new Vector2(start + (endValue - start) * t, target.pivot.y));
        }
    }
}
