// Stands in for the Android device behind AndroidJavaObject / AndroidJavaClass: there is no Java VM here.
// Every construction and call is written with Debug.Log in one format,
//   [Android] new <className>(<args>)      and      [Android] <className>.<methodName>(<args>)
// (args joined with ", "; strings in double quotes; floats and doubles in invariant culture; bools in lower
// case; an AndroidJavaObject as its className; null as null), and answers a plain default: default(T), or
// a new AndroidJavaObject named "<className>.<methodName>" where an AndroidJavaObject is asked for.
using System;
using System.Globalization;
using System.Text;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string m_ClassName;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className;
            Debug.Log("[Android] new " + className + "(" + FormatArgs(args) + ")");
        }

        /// <summary>An object handed back by a call, not constructed by the game.</summary>
        internal AndroidJavaObject(string className, bool returned)
        {
            m_ClassName = className;
        }

        public void Call(string methodName, params object[] args) => Log(methodName, args);

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) => Answer<ReturnType>(methodName, args);

        public FieldType GetStatic<FieldType>(string fieldName) => Answer<FieldType>(fieldName, new object[0]);

        public void Dispose()
        {
        }

        T Answer<T>(string member, object[] args)
        {
            Log(member, args);
            if (typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(m_ClassName + "." + member, true);
            return default(T);
        }

        void Log(string member, object[] args)
        {
            Debug.Log("[Android] " + m_ClassName + "." + member + "(" + FormatArgs(args) + ")");
        }

        static string FormatArgs(object[] args)
        {
            if (args == null)
                return "null";
            var sb = new StringBuilder();
            for (int i = 0; i < args.Length; i++)
            {
                if (i > 0)
                    sb.Append(", ");
                sb.Append(FormatArg(args[i]));
            }
            return sb.ToString();
        }

        static string FormatArg(object a)
        {
            switch (a)
            {
                case null: return "null";
                case string s: return "\"" + s + "\"";
                case bool b: return b ? "true" : "false";
                case float f: return f.ToString(CultureInfo.InvariantCulture);
                case double d: return d.ToString(CultureInfo.InvariantCulture);
                case AndroidJavaObject o: return o.m_ClassName;
                default: return Convert.ToString(a, CultureInfo.InvariantCulture);
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
