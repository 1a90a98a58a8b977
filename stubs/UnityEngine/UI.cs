// Stand-in for Unity's UnityEngine.UI controls (Graphic, Text, Image, Button, Toggle, Slider, InputField, layout groups): the engine is not available here.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        static readonly Font builtinFont = new Font();

        public string text { get; set; } = "";

        public Font font { get; set; } = builtinFont;

        public int fontSize { get; set; } = 14;

        public FontStyle fontStyle { get; set; }

        public TextAnchor alignment { get; set; }
    }

    public class Image : MaskableGraphic
    {
        float fill = 1f;

        public Sprite sprite { get; set; }

        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }

        public void SetNativeSize()
        {
        }
    }

    public class Selectable : MonoBehaviour
    {
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        bool on;

        public ToggleEvent onValueChanged { get; } = new ToggleEvent();

        // Setting a different value fires onValueChanged, as in Unity.
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Slider : Selectable
    {
        float current;

        // Kept in the default 0..1 range.
        public float value
        {
            get { return current; }
            // Unlike Unity, which clamps to minValue..maxValue and fires onValueChanged when the
            // value changes, this stub always clamps to 0..1 and has no event.
            set { current = Mathf.Clamp01(value); }
        }
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";
    }

    public abstract class HorizontalOrVerticalLayoutGroup : MonoBehaviour
    {
        public float spacing { get; set; }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }
}
