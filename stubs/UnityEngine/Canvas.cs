// Stands in for UnityEngine's canvas types: Canvas, CanvasGroup and CanvasRenderer. They hold values (group
// alpha and raycast flags, the renderer's colour and alpha) and draw nothing.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        /// <summary>Nothing is laid out or drawn here, so there is nothing to bring up to date.</summary>
        public static void ForceUpdateCanvases()
        {
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;
        [SerializeField] bool m_Interactable = true;
        [SerializeField] bool m_BlocksRaycasts = true;
        [SerializeField] bool m_IgnoreParentGroups;

        public float alpha { get => m_Alpha; set => m_Alpha = value; }
        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
        public bool blocksRaycasts { get => m_BlocksRaycasts; set => m_BlocksRaycasts = value; }
        public bool ignoreParentGroups { get => m_IgnoreParentGroups; set => m_IgnoreParentGroups = value; }
    }

    /// <summary>The colour the canvas multiplies a graphic by; its alpha is the colour's alpha.</summary>
    public sealed class CanvasRenderer : Component
    {
        [SerializeField] Color m_Color = Color.white;

        public Color GetColor() => m_Color;
        public void SetColor(Color color) => m_Color = color;
        public float GetAlpha() => m_Color.a;

        public void SetAlpha(float alpha)
        {
            m_Color.a = alpha;
        }
    }
}
