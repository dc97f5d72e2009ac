// Stands in for TextMesh Pro's text components (TMPro.TMP_Text, TMPro.TextMeshProUGUI): plain holders of
// their text; nothing is laid out or drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] string m_text = "";

        public virtual string text
        {
            get => m_text;
            set => m_text = value;
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
