// Stands in for UnityEngine.GameObject: a named node holding components, always with a RectTransform as its
// transform; active state (activeSelf / activeInHierarchy) drives the component lifecycle (Lifecycle.cs).
// Also holds the list of the scene's root objects. A prefab asset (a Resources placeholder) is a GameObject
// kept out of the scene: not a root, never active in the hierarchy, and not found by Find.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal readonly RectTransform m_Transform;
        [SerializeField] internal bool m_IsActive = true;
        [SerializeField] bool m_IsStatic;
        internal bool m_IsAsset;
        internal bool m_DontDestroyOnLoad;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
            SceneObjects.AddRoot(this);
        }

        /// <summary>A GameObject not yet placed anywhere (a copy being built, or an asset).</summary>
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            m_IsAsset = asset;
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
        }

        public Transform transform => m_Transform;

        public GameObject gameObject => this;

        public bool isStatic
        {
            get => m_IsStatic;
            set => m_IsStatic = value;
        }

        public bool activeSelf => m_IsActive;

        public bool activeInHierarchy => ActiveInTree && !RootObject.m_IsAsset;

        /// <summary>Active itself and through every parent (an asset's tree counts too).</summary>
        internal bool ActiveInTree
        {
            get
            {
                for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_IsActive)
                        return false;
                return true;
            }
        }

        internal GameObject RootObject
        {
            get
            {
                Transform t = m_Transform;
                while ((object)t.m_Parent != null)
                    t = t.m_Parent;
                return t.m_GameObject;
            }
        }

        internal bool KeptOnLoad => RootObject.m_DontDestroyOnLoad;

        public void SetActive(bool value)
        {
            if (m_IsActive == value || m_Destroyed)
                return;
            bool was = activeInHierarchy;
            m_IsActive = value;
            bool now = activeInHierarchy;
            if (was && !now)
                Lifecycle.Deactivate(this);
            else if (!was && now)
                Lifecycle.Activate(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds a component, first adding what its [RequireComponent] attributes ask for. On an
        /// active object its Awake then OnEnable run at once.</summary>
        public Component AddComponent(Type componentType)
        {
            if (m_Destroyed)
                return null;
            if (typeof(Transform).IsAssignableFrom(componentType))
                return m_Transform;
            if (!typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract ||
                componentType.ContainsGenericParameters)
            {
                Debug.LogError("AddComponent: '" + componentType.FullName + "' is not a concrete component type.");
                return null;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes<RequireComponent>(true))
                if (req.m_Type != null && GetComponent(req.m_Type) == null)
                    AddComponent(req.m_Type);

            Component c = (Component)Cloning.CreateInstance(componentType);
            c.m_GameObject = this;
            m_Components.Add(c);
            Lifecycle.Register(c);
            if (activeInHierarchy)
                Lifecycle.AwakeAndEnable(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            var found = new List<T>();
            CollectInChildren(this, false, found, true);
            return found.Count > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            CollectInChildren(this, includeInactive, found, false);
            return found.ToArray();
        }

        /// <summary>Depth first, this object first, children in sibling order; inactive objects are
        /// skipped unless includeInactive.</summary>
        static bool CollectInChildren<T>(GameObject go, bool includeInactive, List<T> found, bool firstOnly)
        {
            if (go.m_Destroyed || (!includeInactive && !go.ActiveInTree))
                return false;
            foreach (Component c in go.m_Components)
            {
                if (!c.m_Destroyed && c is T t)
                {
                    found.Add(t);
                    if (firstOnly)
                        return true;
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                if (CollectInChildren(child.m_GameObject, includeInactive, found, firstOnly))
                    return true;
            return false;
        }

        /// <summary>This object first, then up through the parents; only active objects are searched.</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
            {
                GameObject go = t.m_GameObject;
                if (!go.ActiveInTree)
                    continue;
                foreach (Component c in go.m_Components)
                    if (!c.m_Destroyed && c is T item)
                        return item;
            }
            return default(T);
        }

        /// <summary>The first active object in the loaded scenes with this name; a name containing '/' is
        /// a path of names from some object down ("/a/b" starts at a root).</summary>
        public static GameObject Find(string name)
        {
            if (name == null)
                return null;
            bool fromRoot = name.StartsWith("/", StringComparison.Ordinal);
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject root in SceneObjects.Roots())
            {
                GameObject found = FindIn(root, path, fromRoot);
                if ((object)found != null)
                    return found;
            }
            return null;
        }

        static GameObject FindIn(GameObject go, string[] path, bool fromRoot)
        {
            if (go.m_Destroyed || !go.activeInHierarchy)
                return null;
            if (go.name == path[path.Length - 1] && PathMatches(go, path, fromRoot))
                return go;
            foreach (Transform child in go.m_Transform.m_Children)
            {
                GameObject found = FindIn(child.m_GameObject, path, fromRoot);
                if ((object)found != null)
                    return found;
            }
            return null;
        }

        static bool PathMatches(GameObject go, string[] path, bool fromRoot)
        {
            Transform t = go.m_Transform;
            for (int i = path.Length - 1; i >= 0; i--)
            {
                if ((object)t == null || t.m_GameObject.name != path[i])
                    return false;
                t = t.m_Parent;
            }
            return !fromRoot || (object)t == null;
        }
    }

    /// <summary>The loaded scenes' root objects, in order (not a Unity type).</summary>
    internal static class SceneObjects
    {
        static readonly List<GameObject> s_Roots = new List<GameObject>();

        internal static List<GameObject> RootList => s_Roots;

        internal static GameObject[] Roots() => s_Roots.ToArray();

        internal static void AddRoot(GameObject go)
        {
            if (!go.m_IsAsset)
                s_Roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go) => s_Roots.Remove(go);
    }
}
