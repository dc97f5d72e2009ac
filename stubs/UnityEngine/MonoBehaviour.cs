// Stands in for UnityEngine.MonoBehaviour and UnityEngine.ScriptableObject, the bases of the game's scripts.
// Their magic methods (Awake, Start, Update, ...) are found and called by Lifecycle.cs and PlayerLoop.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        /// <summary>Start has run.</summary>
        internal bool m_Started;

        /// <summary>The coroutines running on this behaviour.</summary>
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

        /// <summary>Runs the routine at once up to its first yield, then on from the frame loop. The object
        /// must be active; the coroutine stops when the object is deactivated or this is destroyed.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
                throw new NullReferenceException("routine is null");
            if (m_Destroyed || (object)m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutines.Start(this, routine);
        }

        /// <summary>Stops that coroutine for good.</summary>
        public void StopCoroutine(Coroutine routine)
        {
            routine.m_Stopped = true;
            m_Coroutines.Remove(routine);
        }
    }

    public class ScriptableObject : Object
    {
        internal static readonly List<ScriptableObject> s_Live = new List<ScriptableObject>();

        /// <summary>Creates the object and runs its Awake and OnEnable.</summary>
        public static ScriptableObject CreateInstance(Type type)
        {
            if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("Instance of " + type + " couldn't be created because it is not a concrete ScriptableObject type.");
                return null;
            }
            var so = (ScriptableObject)Cloning.CreateInstance(type);
            s_Live.Add(so);
            Lifecycle.Messages m = Lifecycle.For(type);
            Lifecycle.Send(so, m.Awake);
            if (!so.m_Destroyed)
                Lifecycle.Send(so, m.OnEnable);
            return so;
        }

        /// <summary>Creates an instance of the script class of that name (namespace included, if any).</summary>
        public static ScriptableObject CreateInstance(string className)
        {
            foreach (System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = asm.GetType(className, false);
                if (t != null && typeof(ScriptableObject).IsAssignableFrom(t) && !t.IsAbstract)
                    return CreateInstance(t);
            }
            Debug.LogWarning("Instance of " + className + " couldn't be created because there is no script with that name.");
            return null;
        }
    }
}
