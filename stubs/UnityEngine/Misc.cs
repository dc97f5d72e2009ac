// Stands in for the smaller UnityEngine types the game uses: the attributes SerializeField, HideInInspector
// and RequireComponent; Screen (a 750 x 1334 portrait window); Input (no pointer held down, no touches, no
// keys: the host delivers input through the event handler interfaces); Shader and Material (opaque
// handles; a material keeps the values set on it; Shader.Find answers null: there are no shaders here);
// Renderer, ParticleSystem, RectOffset and the enums TextAnchor and KeyCode.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    /// <summary>AddComponent first adds the required component types that are missing.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_Type;

        public RequireComponent(Type requiredComponent) { m_Type = requiredComponent; }
    }

    public sealed class Screen
    {
        public static int width => 750;
        public static int height => 1334;
    }

    public sealed class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
        public static int touchCount => 0;
        public static bool GetMouseButton(int button) => false;
        /// <summary>There is no keyboard here: no key is ever pressed.</summary>
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public sealed class Shader : Object
    {
        internal Shader()
        {
        }

        /// <summary>No shaders are loaded here.</summary>
        public static Shader Find(string name) => null;
    }

    /// <summary>A shader with named float and texture values.</summary>
    public class Material : Object
    {
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

        /// <summary>A copy of source: its shader, name and values.</summary>
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            foreach (KeyValuePair<string, float> kv in source.m_Floats) m_Floats[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, Texture> kv in source.m_Textures) m_Textures[kv.Key] = kv.Value;
        }

        internal Material()
        {
        }

        public Shader shader { get; set; }

        public Texture mainTexture => GetTexture("_MainTex");

        public float GetFloat(string name) => m_Floats.TryGetValue(name, out float f) ? f : 0f;
        public void SetFloat(string name, float value) => m_Floats[name] = value;
        /// <summary>The game sets no colour on a material, so every colour is the unset default.</summary>
        public Color GetColor(string name) => default(Color);
        public Texture GetTexture(string name) => m_Textures.TryGetValue(name, out Texture t) ? t : null;
        public void SetTexture(string name, Texture value) => m_Textures[name] = value;
    }

    public class Renderer : Component
    {
        [SerializeField] Material[] m_Materials = new Material[0];

        public Material sharedMaterial
        {
            get => m_Materials.Length > 0 ? m_Materials[0] : null;
            set => m_Materials = new[] { value };
        }

        /// <summary>A copy of the renderer's materials array.</summary>
        public Material[] sharedMaterials
        {
            get => (Material[])m_Materials.Clone();
            set => m_Materials = value == null ? new Material[0] : (Material[])value.Clone();
        }
    }

    public sealed class ParticleSystem : Component
    {
        [SerializeField] float m_ShapeRadius = 1f;

        public ShapeModule shape => new ShapeModule(this);

        /// <summary>A view of the particle system's emission shape: setting through it changes the system.</summary>
        public struct ShapeModule
        {
            readonly ParticleSystem m_System;

            internal ShapeModule(ParticleSystem system)
            {
                m_System = system;
            }

            public float radius
            {
                get => m_System.m_ShapeRadius;
                set => m_System.m_ShapeRadius = value;
            }
        }
    }

    [Serializable]
    public class RectOffset
    {
        [SerializeField] int m_Left;

        public int left { get => m_Left; set => m_Left = value; }
    }

    public enum TextAnchor
    {
        UpperLeft = 0,
        MiddleCenter = 4
    }
}
