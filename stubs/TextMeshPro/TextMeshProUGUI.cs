// Stands in for TextMesh Pro's UI text component (TMPro.TextMeshProUGUI): a plain holder of its text;
// nothing is laid out or drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : Graphic
    {
        [SerializeField] string m_text = "";

        public string text
        {
            get => m_text;
            set => m_text = value;
        }
    }
}
