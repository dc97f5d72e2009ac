// Stands in for UnityEngine.Resources. The game's art, sounds and prefabs are not here: Load<T>(path) gives a
// blank placeholder of T named after the file part of the path (the same object for the same path and type).
// A GameObject placeholder is a prefab asset: kept out of the scene (no messages, not found by
// GameObject.Find, not destroyed by scene loads); Instantiate of it makes a normal active scene object.
// Load(path) gives a blank UnityEngine.Object (so `as AudioClip` is null); LoadAll finds nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> s_Cache = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null)
                return null;
            if (s_Cache.TryGetValue((path, systemTypeInstance), out Object cached) && !cached.m_Destroyed)
                return cached;
            Object placeholder = MakePlaceholder(systemTypeInstance, FileName(path));
            s_Cache[(path, systemTypeInstance)] = placeholder;
            return placeholder;
        }

        public static T[] LoadAll<T>(string path) where T : Object => new T[0];

        static string FileName(string path)
        {
            int slash = path.LastIndexOf('/');
            return slash < 0 ? path : path.Substring(slash + 1);
        }

        /// <summary>The game loads prefabs (GameObject), sprites and plain Objects (`as AudioClip`) only.</summary>
        static Object MakePlaceholder(Type type, string name)
        {
            if (type == typeof(GameObject))
                return new GameObject(name, true);
            var o = (Object)Cloning.CreateInstance(type);
            o.name = name;
            return o;
        }

        /// <summary>Destroys the placeholders and forgets them (PlayerLoop.Reset).</summary>
        internal static void Clear()
        {
            foreach (Object o in s_Cache.Values)
                if (!o.m_Destroyed)
                    Lifecycle.DestroyNow(o);
            s_Cache.Clear();
        }
    }
}
