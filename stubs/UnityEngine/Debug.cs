// Stands in for UnityEngine.Debug and LogType: Log/LogWarning/LogError write to the console (errors and
// warnings to stderr) and raise Application.logMessageReceived, as the Unity player's log does.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Debug
    {
        static readonly object s_lock = new object();

        public static void Log(object message) => Write(LogType.Log, Format(message), "");
        public static void LogWarning(object message) => Write(LogType.Warning, Format(message), "");
        public static void LogError(object message) => Write(LogType.Error, Format(message), "");

        /// <summary>How the engine reports an exception thrown by a script callback: logged, not rethrown.</summary>
        internal static void LogExceptionInternal(Exception e)
        {
            Write(LogType.Exception, e.GetType().FullName + ": " + e.Message, e.StackTrace ?? "");
        }

        static string Format(object message) => message == null ? "Null" : message.ToString();

        static void Write(LogType type, string condition, string stackTrace)
        {
            lock (s_lock)
            {
                switch (type)
                {
                    case LogType.Log:
                        Console.Out.WriteLine(condition);
                        break;
                    case LogType.Warning:
                        Console.Error.WriteLine("Warning: " + condition);
                        break;
                    case LogType.Exception:
                        Console.Error.WriteLine(condition);
                        if (stackTrace.Length > 0)
                            Console.Error.WriteLine(stackTrace);
                        break;
                    default:
                        Console.Error.WriteLine("Error: " + condition);
                        break;
                }
                Application.RaiseLog(condition, stackTrace, type);
            }
        }
    }
}
