// Stands in for the engine's native side of the script lifecycle (not a Unity type): finding the magic
// methods (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit) by reflection on the runtime type, calling them at the moments Unity does, deferred and
// immediate destruction. An exception thrown by a magic method is logged (LogType.Exception) and the frame
// goes on, as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        internal sealed class Messages
        {
            internal MethodInfo Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy;
            internal MethodInfo OnApplicationQuit;
        }

        static readonly Dictionary<Type, Messages> s_Messages = new Dictionary<Type, Messages>();
        static readonly List<Component> s_Components = new List<Component>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();

        /// <summary>The magic methods of a script type (a MonoBehaviour or ScriptableObject): for each name,
        /// the most derived declaration, of any visibility.</summary>
        internal static Messages For(Type type)
        {
            if (s_Messages.TryGetValue(type, out Messages m))
                return m;
            m = new Messages
            {
                Awake = Find(type, "Awake"),
                OnEnable = Find(type, "OnEnable"),
                Start = Find(type, "Start"),
                Update = Find(type, "Update"),
                LateUpdate = Find(type, "LateUpdate"),
                OnDisable = Find(type, "OnDisable"),
                OnDestroy = Find(type, "OnDestroy"),
                OnApplicationQuit = Find(type, "OnApplicationQuit")
            };
            s_Messages[type] = m;
            return m;
        }

        static MethodInfo Find(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
            {
                MethodInfo mi = t.GetMethod(name, flags, null, Type.EmptyTypes, null);
                if (mi != null && !mi.ContainsGenericParameters)
                    return mi;
            }
            return null;
        }

        internal static void Send(Object target, MethodInfo method, params object[] args)
        {
            if (method == null)
                return;
            try
            {
                method.Invoke(target, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogExceptionInternal(e.InnerException ?? e);
            }
        }

        // ---- the list of components the frame loop visits ----

        internal static void Register(Component c)
        {
            if (c.m_Registered)
                return;
            c.m_Registered = true;
            s_Components.Add(c);
        }

        /// <summary>A snapshot of the live MonoBehaviours in creation order.</summary>
        internal static List<MonoBehaviour> LiveBehaviours()
        {
            s_Components.RemoveAll(c => c.m_Destroyed);
            var list = new List<MonoBehaviour>(s_Components.Count);
            foreach (Component c in s_Components)
                if (c is MonoBehaviour mb)
                    list.Add(mb);
            return list;
        }

        // ---- activation ----

        /// <summary>Awake (once), then OnEnable if enabled. Only for a component on an active object.</summary>
        internal static void AwakeAndEnable(Component c)
        {
            if (c.m_Destroyed || !c.m_GameObject.activeInHierarchy)
                return;
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                if (c is MonoBehaviour)
                    Send(c, For(c.GetType()).Awake);
            }
            if (c.m_Destroyed || !c.m_GameObject.activeInHierarchy)
                return;
            if (c is Behaviour b && b.enabled)
                SetEnabledState(b, true);
        }

        /// <summary>OnEnable or OnDisable when the behaviour's enabled state really changes.</summary>
        static void SetEnabledState(Behaviour b, bool enabled)
        {
            if (b.m_EnabledState == enabled)
                return;
            b.m_EnabledState = enabled;
            if (b is MonoBehaviour)
            {
                Messages m = For(b.GetType());
                Send(b, enabled ? m.OnEnable : m.OnDisable);
            }
        }

        /// <summary>The object has just become active in the hierarchy: Awake / OnEnable through its tree.</summary>
        internal static void Activate(GameObject go)
        {
            if (go.m_Destroyed || !go.activeInHierarchy)
                return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!go.activeInHierarchy)
                    return;
                AwakeAndEnable(c);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                if ((object)child.m_Parent == (object)go.m_Transform)
                    Activate(child.m_GameObject);
        }

        /// <summary>The object has just stopped being active in the hierarchy: OnDisable through its tree,
        /// and its coroutines stop.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
                Disable(c);
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                if (child.m_GameObject.m_IsActive)
                    Deactivate(child.m_GameObject);
        }

        static void Disable(Component c)
        {
            if (c is MonoBehaviour mb)
                Coroutines.StopAll(mb);
            if (c is Behaviour b)
                SetEnabledState(b, false);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.m_Awoken && !b.m_Destroyed && b.m_GameObject.activeInHierarchy)
                SetEnabledState(b, b.enabled);
        }

        // ---- destruction ----

        internal static void ScheduleDestroy(Object obj)
        {
            if (!s_DestroyQueue.Contains(obj))
                s_DestroyQueue.Add(obj);
        }

        internal static bool IsAsset(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.m_GameObject;
            return (object)go != null && go.RootObject.m_IsAsset;
        }

        /// <summary>The end of the frame: destroys everything Destroy was called on (and what their
        /// OnDestroy destroys in turn).</summary>
        internal static void FlushDestroyQueue()
        {
            while (s_DestroyQueue.Count > 0)
            {
                Object[] batch = s_DestroyQueue.ToArray();
                s_DestroyQueue.Clear();
                foreach (Object o in batch)
                    if (!o.m_Destroyed)
                        DestroyNow(o);
            }
        }

        internal static void ClearPending() => s_DestroyQueue.Clear();

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
                return;
            switch (obj)
            {
                case GameObject go:
                    DestroyGameObject(go);
                    break;
                case Transform t:
                    Debug.LogError("Can't destroy Transform component of '" + t.name +
                                   "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
                    break;
                case Component c:
                    DestroyComponent(c);
                    break;
                case ScriptableObject so:
                    Messages m = For(so.GetType());
                    Send(so, m.OnDisable);
                    Send(so, m.OnDestroy);
                    so.m_Destroyed = true;
                    ScriptableObject.s_Live.Remove(so);
                    break;
                default:
                    obj.m_Destroyed = true;
                    break;
            }
        }

        static void DestroyComponent(Component c)
        {
            Disable(c);
            if (c.m_Awoken && c is MonoBehaviour)
                Send(c, For(c.GetType()).OnDestroy);
            if (c is MonoBehaviour mb)
                Coroutines.StopAll(mb);
            c.m_Destroyed = true;
            c.m_GameObject.m_Components.Remove(c);
        }

        static void DestroyGameObject(GameObject go)
        {
            if (go.activeInHierarchy)
                Deactivate(go);
            var tree = new List<GameObject>();
            CollectTree(go, tree);
            foreach (GameObject g in tree)
                foreach (Component c in g.m_Components.ToArray())
                    if (c.m_Awoken && !c.m_Destroyed && c is MonoBehaviour mb)
                    {
                        Send(c, For(c.GetType()).OnDestroy);
                        Coroutines.StopAll(mb);
                    }
            go.m_Transform.Detach();
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_Components)
                    c.m_Destroyed = true;
                g.m_Destroyed = true;
            }
        }

        static void CollectTree(GameObject go, List<GameObject> tree)
        {
            if (go.m_Destroyed)
                return;
            tree.Add(go);
            foreach (Transform child in go.m_Transform.m_Children)
                CollectTree(child.m_GameObject, tree);
        }

        /// <summary>OnApplicationQuit to every component that has been awoken and whose object is
        /// active.</summary>
        internal static void BroadcastQuit()
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (mb.m_Destroyed || !mb.m_Awoken || !mb.m_GameObject.activeInHierarchy)
                    continue;
                Send(mb, For(mb.GetType()).OnApplicationQuit);
            }
        }
    }
}
