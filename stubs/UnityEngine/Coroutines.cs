// Stands in for Unity's coroutines: WaitForSeconds, WaitForEndOfFrame, Coroutine, and the
// scheduler behind MonoBehaviour.StartCoroutine. `yield return null` (or any other value) resumes in the
// next frame after Update; WaitForSeconds resumes in the first later frame whose game time has reached the
// wait; WaitForEndOfFrame resumes after LateUpdate; yielding a Coroutine or an IEnumerator (run as a child
// coroutine started at once) resumes as soon as that one ends.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity's WaitForSeconds derives from YieldInstruction; this one has no base type, so the
    /// scheduler below tells it apart only by its own type.
    /// </summary>
    public sealed class WaitForSeconds
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    /// <summary>
    /// Like WaitForSeconds here, it has no YieldInstruction base, unlike Unity's.
    /// </summary>
    public sealed class WaitForEndOfFrame
    {
    }

    /// <summary>
    /// Unlike Unity's Coroutine, this class does not derive from YieldInstruction.
    /// </summary>
    public sealed class Coroutine
    {
        internal enum Wait { None, Frame, Seconds, EndOfFrame, Child }

        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal bool m_Done;
        internal bool m_Stopped;
        internal Wait m_Wait;
        internal int m_ResumeFrame;
        internal double m_ResumeTime;
        internal readonly List<Coroutine> m_Waiters = new List<Coroutine>();

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
        }
    }

    /// <summary>The coroutine scheduler (not a Unity type).</summary>
    internal static class Coroutines
    {
        static readonly List<Coroutine> s_Waiting = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            owner.m_Coroutines.Add(c);
            Run(c);
            return c;
        }

        /// <summary>Steps the routine until it yields something to wait for, or ends.</summary>
        static void Run(Coroutine c)
        {
            while (true)
            {
                if (c.m_Stopped)
                    return;
                bool more;
                try
                {
                    more = c.m_Routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogExceptionInternal(e);
                    more = false;
                }
                if (c.m_Stopped)
                    return;
                if (!more)
                {
                    Finish(c);
                    return;
                }
                switch (c.m_Routine.Current)
                {
                    case Coroutine child:
                        if (child.m_Done)
                            continue;
                        c.m_Wait = Coroutine.Wait.Child;
                        child.m_Waiters.Add(c);
                        return;
                    case IEnumerator nested:
                        var inner = new Coroutine(c.m_Owner, nested);
                        c.m_Owner.m_Coroutines.Add(inner);
                        Run(inner);
                        if (inner.m_Done)
                            continue;
                        c.m_Wait = Coroutine.Wait.Child;
                        inner.m_Waiters.Add(c);
                        return;
                    case WaitForSeconds w:
                        c.m_Wait = Coroutine.Wait.Seconds;
                        c.m_ResumeFrame = PlayerLoop.FrameCount + 1;
                        c.m_ResumeTime = Time.s_Time + w.m_Seconds;
                        s_Waiting.Add(c);
                        return;
                    case WaitForEndOfFrame _:
                        c.m_Wait = Coroutine.Wait.EndOfFrame;
                        c.m_ResumeFrame = PlayerLoop.s_InFrame && !PlayerLoop.s_PastEndOfFrame
                            ? PlayerLoop.FrameCount
                            : PlayerLoop.FrameCount + 1;
                        s_Waiting.Add(c);
                        return;
                    default:
                        c.m_Wait = Coroutine.Wait.Frame;
                        c.m_ResumeFrame = PlayerLoop.FrameCount + 1;
                        s_Waiting.Add(c);
                        return;
                }
            }
        }

        static void Finish(Coroutine c)
        {
            c.m_Done = true;
            c.m_Wait = Coroutine.Wait.None;
            c.m_Owner.m_Coroutines.Remove(c);
            Coroutine[] waiters = c.m_Waiters.ToArray();
            c.m_Waiters.Clear();
            foreach (Coroutine w in waiters)
            {
                if (w.m_Stopped || w.m_Wait != Coroutine.Wait.Child)
                    continue;
                w.m_Wait = Coroutine.Wait.None;
                Run(w);
            }
        }

        /// <summary>Resumes the coroutines waiting for a frame or for seconds that are due now.</summary>
        internal static void ResumeAfterUpdate()
        {
            Resume(c => (c.m_Wait == Coroutine.Wait.Frame || c.m_Wait == Coroutine.Wait.Seconds) &&
                        PlayerLoop.FrameCount >= c.m_ResumeFrame &&
                        (c.m_Wait == Coroutine.Wait.Frame || Time.s_Time >= c.m_ResumeTime - 1e-5));
        }

        internal static void ResumeEndOfFrame()
        {
            Resume(c => c.m_Wait == Coroutine.Wait.EndOfFrame && PlayerLoop.FrameCount >= c.m_ResumeFrame);
        }

        static void Resume(Predicate<Coroutine> due)
        {
            s_Waiting.RemoveAll(c => c.m_Stopped);
            foreach (Coroutine c in s_Waiting.ToArray())
            {
                if (c.m_Stopped || !due(c))
                    continue;
                s_Waiting.Remove(c);
                c.m_Wait = Coroutine.Wait.None;
                if (c.m_Owner.m_Destroyed || !c.m_Owner.m_GameObject.activeInHierarchy)
                {
                    StopAll(c.m_Owner);
                    continue;
                }
                Run(c);
            }
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine c in owner.m_Coroutines)
                c.m_Stopped = true;
            owner.m_Coroutines.Clear();
        }

        internal static void Clear()
        {
            foreach (Coroutine c in s_Waiting)
                c.m_Stopped = true;
            s_Waiting.Clear();
        }
    }
}
