// PlayerLoop is NOT a Unity name: it is this host's frame loop, doing what the Unity player does each frame.
// The host (examples/Player, the tests) drives the game with it:
//   PlayerLoop.Step(seconds)  one frame: time advances; Start for components not yet started; Update;
//                             coroutines waiting for a frame or for seconds; LateUpdate; WaitForEndOfFrame
//                             coroutines; deferred destroys; then a pending scene load (and a pending quit).
//   PlayerLoop.Quit()         OnApplicationQuit to every live component, then PlayerPrefs.Save().
//   PlayerLoop.Reset()        for tests: destroys everything at once, DontDestroyOnLoad objects and
//                             Resources placeholders included (OnDisable / OnDestroy do run), drops pending
//                             work and the unsaved PlayerPrefs, sets time to 0 and the active scene to "".
// Also here: UnityEngine.Time, which the loop advances.
using System;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static bool s_InFrame;
        internal static bool s_PastEndOfFrame;
        static bool s_QuitRequested;

        /// <summary>The number of frames stepped since the start (or the last Reset).</summary>
        public static int FrameCount { get; private set; }

        /// <summary>Set once the application has quit (Quit, or Application.Quit at the end of a frame).</summary>
        public static bool HasQuit { get; private set; }

        /// <summary>Runs one frame lasting the given seconds of game time.</summary>
        public static void Step(float seconds)
        {
            if (s_InFrame)
                throw new InvalidOperationException("PlayerLoop.Step called from inside a frame.");
            s_InFrame = true;
            s_PastEndOfFrame = false;
            try
            {
                FrameCount++;
                Time.Advance(seconds);

                RunStarts();
                SendToRunning(m => m.Update);
                Coroutines.ResumeAfterUpdate();
                SendToRunning(m => m.LateUpdate);
                Coroutines.ResumeEndOfFrame();
                s_PastEndOfFrame = true;

                Lifecycle.FlushDestroyQueue();
                SceneManager.LoadPending();
                Lifecycle.FlushDestroyQueue();
                if (s_QuitRequested)
                    Quit();
            }
            finally
            {
                s_InFrame = false;
            }
        }

        /// <summary>Update or LateUpdate to every started, enabled component on an active object.</summary>
        static void SendToRunning(Func<Lifecycle.Messages, MethodInfo> pick)
        {
            foreach (MonoBehaviour mb in Lifecycle.LiveBehaviours())
                if (mb.m_Started && mb.isActiveAndEnabled)
                    Lifecycle.Send(mb, pick(Lifecycle.For(mb.GetType())));
        }

        /// <summary>Start, before the first Update, for every enabled component on an active object that
        /// has not started yet (also those a Start adds).</summary>
        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour mb in Lifecycle.LiveBehaviours())
                {
                    if (mb.m_Started || !mb.isActiveAndEnabled)
                        continue;
                    mb.m_Started = true;
                    any = true;
                    Lifecycle.Send(mb, Lifecycle.For(mb.GetType()).Start);
                }
            }
        }

        /// <summary>OnApplicationQuit to every live component, then PlayerPrefs are saved.</summary>
        public static void Quit()
        {
            s_QuitRequested = false;
            Lifecycle.BroadcastQuit();
            PlayerPrefs.Save();
            HasQuit = true;
        }

        internal static void RequestQuit()
        {
            s_QuitRequested = true;
        }

        /// <summary>For tests: destroys every object at once (OnDisable / OnDestroy run), clears pending
        /// destroys, coroutines, scene load and quit, the Resources placeholders and the unsaved PlayerPrefs;
        /// time, frame count and the active scene name start again from 0 and "". Handlers added to
        /// SceneManager.sceneLoaded and Application.logMessageReceived stay.</summary>
        public static void Reset()
        {
            // OnDestroy may create objects in turn; those go too.
            for (int pass = 0; pass < 10 && (SceneObjects.RootList.Count > 0 || ScriptableObject.s_Live.Count > 0); pass++)
            {
                foreach (GameObject root in SceneObjects.Roots())
                    if (!root.m_Destroyed)
                        Lifecycle.DestroyNow(root);
                foreach (ScriptableObject so in ScriptableObject.s_Live.ToArray())
                    Lifecycle.DestroyNow(so);
            }
            Resources.Clear();
            Lifecycle.ClearPending();
            Lifecycle.LiveBehaviours();
            Coroutines.Clear();
            SceneManager.Clear();
            PlayerPrefs.Unload();
            s_QuitRequested = false;
            HasQuit = false;
            FrameCount = 0;
            Time.Clear();
        }
    }

    public static class Time
    {
        /// <summary>Game time kept in double so that waits compare without drift.</summary>
        internal static double s_Time;
        static double s_UnscaledTime;
        static float s_DeltaTime;

        /// <summary>Seconds of game time since the start, at the beginning of this frame.</summary>
        public static float time => (float)s_Time;

        /// <summary>The length of the current frame.</summary>
        public static float deltaTime => s_DeltaTime;

        public static float unscaledTime => (float)s_UnscaledTime;

        internal static void Advance(float seconds)
        {
            s_DeltaTime = seconds;
            s_Time += seconds;
            s_UnscaledTime += seconds;
        }

        internal static void Clear()
        {
            s_Time = 0;
            s_UnscaledTime = 0;
            s_DeltaTime = 0f;
        }
    }
}
