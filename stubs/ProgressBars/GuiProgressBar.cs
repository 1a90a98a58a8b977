// Stand-in for the "Progress Bars" asset's bar component: it only stores its value.
using UnityEngine;

namespace Assets.ProgressBars.Scripts
{
    public class GuiProgressBar : MonoBehaviour
    {
        /// <summary>Fill from 0 to 1.</summary>
        public float Value { get; set; }
    }
}
