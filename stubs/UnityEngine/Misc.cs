// Stands in for the smaller UnityEngine types the game uses: the attributes SerializeField, HideInInspector
// and RequireComponent; Screen (750 x 1334 unless the host sets another size); Input (no pointer held down,
// no touches, no keys: the host delivers input through the event handler interfaces); Shader and Material
// (opaque handles; a material keeps the values set on it; Shader.Find answers null: there are no shaders
// here); Renderer, ParticleSystem, RectOffset and the enums TextAnchor, DeviceOrientation and KeyCode.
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
        internal readonly Type m_Type0, m_Type1, m_Type2;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3)
            : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
    }

    public sealed class Screen
    {
        static int s_Width = 750;
        static int s_Height = 1334;

        public static int width => s_Width;
        public static int height => s_Height;

        /// <summary>For the host: the size of the window the game is drawn in.</summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = width;
            s_Height = height;
        }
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
        None = 0,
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

    /// <summary>A shader with named float, colour and texture values.</summary>
    public class Material : Object
    {
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

        /// <summary>A copy of source: its shader, name and values.</summary>
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            foreach (KeyValuePair<string, float> kv in source.m_Floats) m_Floats[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, Color> kv in source.m_Colors) m_Colors[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, Texture> kv in source.m_Textures) m_Textures[kv.Key] = kv.Value;
        }

        internal Material()
        {
        }

        public Shader shader { get; set; }

        public Texture mainTexture => GetTexture("_MainTex");

        public float GetFloat(string name) => m_Floats.TryGetValue(name, out float f) ? f : 0f;
        public void SetFloat(string name, float value) => m_Floats[name] = value;
        public Color GetColor(string name) => m_Colors.TryGetValue(name, out Color c) ? c : default(Color);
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
        [SerializeField] int m_Left, m_Right, m_Top, m_Bottom;

        public int left { get => m_Left; set => m_Left = value; }
        public int right { get => m_Right; set => m_Right = value; }
        public int top { get => m_Top; set => m_Top = value; }
        public int bottom { get => m_Bottom; set => m_Bottom = value; }
    }

    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8
    }

    public enum DeviceOrientation
    {
        Unknown = 0,
        Portrait = 1
    }
}
