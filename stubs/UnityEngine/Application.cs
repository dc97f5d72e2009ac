// Stands in for UnityEngine.Application (and the RuntimePlatform / SystemLanguage enums): this host is a
// Linux player; persistentDataPath is the folder named by the environment variable PERSISTENT_DATA_PATH,
// else ./PersistentData. Quit() asks the frame loop (PlayerLoop) to quit at the end of the frame.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public enum SystemLanguage
    {
        English = 10,
        French = 14,
        German = 15,
        Italian = 21,
        Spanish = 34,
        Unknown = 42
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Raised for every Debug.Log, LogWarning, LogError and every logged script exception.</summary>
        public static event LogCallback logMessageReceived;

        /// <summary>The player settings' application identifier; there are no player settings here.</summary>
        public static string identifier => "";

        /// <summary>The player settings' bundle version; there are no player settings here.</summary>
        public static string version => "1.0";

        public static SystemLanguage systemLanguage => SystemLanguage.English;

        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                return Path.GetFullPath(string.IsNullOrEmpty(p) ? "PersistentData" : p);
            }
        }

        /// <summary>No browser or store here: the URL is written to the log.</summary>
        public static void OpenURL(string url)
        {
            Debug.Log("[Application] OpenURL(\"" + url + "\")");
        }

        /// <summary>Quits at the end of the current frame (the next one when called between frames).</summary>
        public static void Quit()
        {
            PlayerLoop.RequestQuit();
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler == null)
                return;
            foreach (LogCallback h in handler.GetInvocationList())
            {
                try
                {
                    h(condition, stackTrace, type);
                }
                catch (Exception e)
                {
                    // A failing log handler must not be logged through itself again.
                    Console.Error.WriteLine("logMessageReceived handler threw " + e);
                }
            }
        }
    }
}
