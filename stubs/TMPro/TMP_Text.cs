// Stand-in for the TextMeshPro plug-in (TMPro): text components that store their text; nothing is laid out.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public struct VertexGradient
    {
        public Color topLeft;
        public Color topRight;
        public Color bottomLeft;
        public Color bottomRight;

        public VertexGradient(Color topLeft, Color topRight, Color bottomLeft, Color bottomRight)
        {
            this.topLeft = topLeft;
            this.topRight = topRight;
            this.bottomLeft = bottomLeft;
            this.bottomRight = bottomRight;
        }
    }

    public class TMP_Text : MaskableGraphic
    {
        public string text { get; set; }

        public VertexGradient colorGradient { get; set; }

        /// <summary>The alpha of color.</summary>
        public float alpha
        {
            get { return color.a; }
            set { color = new Color(color.r, color.g, color.b, value); }
        }
    }

    /// <summary>World-space text.</summary>
    public class TextMeshPro : TMP_Text
    {
    }
}
