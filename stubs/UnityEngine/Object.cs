// Stands in for UnityEngine.Object: the base of every engine object. A destroyed object compares equal to
// null and is false in `if (obj)`; Destroy takes effect at the end of the frame; Instantiate deep-copies
// (see Cloning.cs); DontDestroyOnLoad keeps a root object through scene loads.
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        static int s_nextInstanceId;

        readonly int m_InstanceID;
        string m_Name = "";

        /// <summary>Set once the object is really destroyed (end of frame, DestroyImmediate, scene load).</summary>
        internal bool m_Destroyed;

        public Object()
        {
            m_InstanceID = Interlocked.Increment(ref s_nextInstanceId);
        }

        public string name
        {
            get => GetName();
            set => SetName(value);
        }

        internal virtual string GetName() => m_Name;
        internal virtual void SetName(string value) => m_Name = value;

        public int GetInstanceID() => m_InstanceID;

        public override int GetHashCode() => m_InstanceID;

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if ((object)o == null && other != null)
                return false;
            return CompareBaseObjects(this, o);
        }

        public override string ToString() =>
            m_Destroyed ? "null" : name + " (" + GetType().FullName + ")";

        static bool CompareBaseObjects(Object a, Object b)
        {
            bool aNull = (object)a == null, bNull = (object)b == null;
            if (aNull && bNull)
                return true;
            if (bNull)
                return a.m_Destroyed;
            if (aNull)
                return b.m_Destroyed;
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object x, Object y) => CompareBaseObjects(x, y);
        public static bool operator !=(Object x, Object y) => !CompareBaseObjects(x, y);
        public static implicit operator bool(Object exists) => !CompareBaseObjects(exists, null);

        /// <summary>Destroys the object at the end of the current frame.</summary>
        public static void Destroy(Object obj)
        {
            if (CanDestroy(obj))
                Lifecycle.ScheduleDestroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (CanDestroy(obj))
                Lifecycle.DestroyNow(obj);
        }

        /// <summary>A live object that is not an asset (destroying an asset is refused with an error).</summary>
        static bool CanDestroy(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed)
                return false;
            if (!Lifecycle.IsAsset(obj))
                return true;
            Debug.LogError("Destroying assets is not permitted to avoid data loss.");
            return false;
        }

        /// <summary>Copies a GameObject with its children and components (the game copies nothing else). The
        /// copy is a root object at the original's world pose.</summary>
        public static GameObject Instantiate(GameObject original) => Cloning.Clone(original);

        /// <summary>Keeps a root GameObject (or the GameObject of a component) through scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if ((object)go == null && target is Component c)
                go = c.gameObject;
            if ((object)go == null || go.m_Destroyed)
                return;
            if ((object)go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.m_DontDestroyOnLoad = true;
        }

        /// <summary>Every live component of the type in the loaded scenes whose GameObject is active (no
        /// assets; the game looks for components only).</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            var result = new List<Object>();
            foreach (GameObject root in SceneObjects.Roots())
                Collect(root, type, result);
            return result.ToArray();
        }

        static void Collect(GameObject go, Type type, List<Object> result)
        {
            if (go.m_Destroyed || !go.activeInHierarchy)
                return;
            foreach (Component c in go.m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                    result.Add(c);
            foreach (Transform child in go.transform.m_Children)
                Collect(child.gameObject, type, result);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            Object[] all = FindObjectsOfType(typeof(T));
            return all.Length > 0 ? (T)all[0] : null;
        }
    }
}
