// Stands in for Unity's Instantiate and the part of its serializer that Instantiate goes through (not a
// Unity type). A GameObject is copied with its children and components: new component instances (their
// field initialisers run), then every serialized field (public, or [SerializeField]; not static, readonly
// or [NonSerialized]) copied. References to UnityEngine.Objects inside the copied tree point at the copies,
// others stay; lists and arrays are copied element by element; [Serializable] plain classes and structs
// are copied field by field (a null one becomes a new instance, strings become "" rather than null, as
// Unity's deserialisation gives). Fields of other types (dictionaries, delegates, interfaces, ...) are not
// serialized by Unity and keep the new instance's defaults.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloning
    {
        const int MaxDepth = 10;
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        /// <summary>Runs the parameterless constructor (of any visibility), or makes a blank instance
        /// when there is none.</summary>
        internal static object CreateInstance(Type t)
        {
            ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                                                    null, Type.EmptyTypes, null);
            if (ctor == null)
                return RuntimeHelpers.GetUninitializedObject(t);
            try
            {
                return ctor.Invoke(null);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException ?? e;
            }
        }

        /// <summary>The copy is a root object at the original's world pose.</summary>
        internal static GameObject Clone(GameObject original)
        {
            if ((object)original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var created = new List<Component>();
            GameObject root = CreateTree(original, map, created);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component)
                    CopyFields(pair.Key, pair.Value, map, 0);
            root.name = original.name + "(Clone)";

            Transform o = original.m_Transform, t = root.m_Transform;
            if ((object)o.m_Parent != null)
            {
                Vector3 ws = o.lossyScale;
                t.localRotation = o.rotation;
                t.localPosition = o.position;
                t.localScale = ws;
            }
            SceneObjects.AddRoot(root);
            foreach (Component c in created)
                Lifecycle.Register(c);
            if (root.activeInHierarchy)
                Lifecycle.Activate(root);
            return root;
        }

        static GameObject CreateTree(GameObject original, Dictionary<Object, Object> map, List<Component> created)
        {
            var go = new GameObject(original.name, false);
            go.m_IsActive = original.m_IsActive;
            go.isStatic = original.isStatic;
            map[original] = go;
            map[original.m_Transform] = go.m_Transform;
            foreach (Component c in original.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                    continue;
                var copy = (Component)CreateInstance(c.GetType());
                copy.m_GameObject = go;
                go.m_Components.Add(copy);
                created.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in original.m_Transform.m_Children)
            {
                if (child.m_Destroyed)
                    continue;
                GameObject childCopy = CreateTree(child.m_GameObject, map, created);
                childCopy.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(childCopy.m_Transform);
            }
            return go;
        }

        // ---- serialized fields ----

        static FieldInfo[] SerializedFields(Type type)
        {
            if (s_Fields.TryGetValue(type, out FieldInfo[] fields))
                return fields;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                                                    BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
                        continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
                        continue;
                    if (!IsSerializable(f.FieldType, true))
                        continue;
                    list.Add(f);
                }
            }
            fields = list.ToArray();
            s_Fields[type] = fields;
            return fields;
        }

        static bool IsSerializable(Type t, bool allowCollection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string))
                return true;
            if (typeof(Object).IsAssignableFrom(t))
                return true;
            if (t.IsArray)
                return allowCollection && t.GetArrayRank() == 1 && IsSerializable(t.GetElementType(), false);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return allowCollection && IsSerializable(t.GetGenericArguments()[0], false);
            if (t.IsValueType && t.Namespace != null && t.Namespace.StartsWith("UnityEngine", StringComparison.Ordinal))
                return true;
            if (t.IsInterface || t.IsAbstract || t.IsPointer || t.ContainsGenericParameters || typeof(Delegate).IsAssignableFrom(t))
                return false;
            if (t.Namespace != null && t.Namespace.StartsWith("System", StringComparison.Ordinal))
                return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
                f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map, depth));
        }

        static object CopyValue(object value, Type type, Dictionary<Object, Object> map, int depth)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                var o = value as Object;
                if ((object)o == null)
                    return null;
                return map.TryGetValue(o, out Object copy) ? copy : o;
            }
            if (type == typeof(string))
                return value ?? "";
            if (type.IsPrimitive || type.IsEnum)
                return value;
            if (type.IsArray)
            {
                Type et = type.GetElementType();
                var src = value as Array;
                Array dst = Array.CreateInstance(et, src == null ? 0 : src.Length);
                for (int i = 0; i < dst.Length; i++)
                    dst.SetValue(CopyValue(src.GetValue(i), et, map, depth), i);
                return dst;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = type.GetGenericArguments()[0];
                var dst = (IList)Activator.CreateInstance(type);
                if (value is IList src)
                    foreach (object e in src)
                        dst.Add(CopyValue(e, et, map, depth));
                return dst;
            }
            if (type.IsValueType && type.Namespace != null && type.Namespace.StartsWith("UnityEngine", StringComparison.Ordinal))
                return value;
            if (depth >= MaxDepth)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            // A [Serializable] class or struct, copied field by field as its declared type (as Unity does).
            object result = CreateInstance(type);
            if (value != null)
                CopyFields(value, result, map, depth + 1);
            else
                FillNulls(result, depth + 1);
            return result;
        }

        /// <summary>What deserialising gives for fields that were null: "" strings, empty collections and
        /// new [Serializable] instances.</summary>
        static void FillNulls(object target, int depth)
        {
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                if (typeof(Object).IsAssignableFrom(f.FieldType) || f.FieldType.IsValueType || f.GetValue(target) != null)
                    continue;
                f.SetValue(target, CopyValue(null, f.FieldType, null, depth));
            }
        }
    }
}
