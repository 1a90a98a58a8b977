// Stand-in for the Lean Touch plug-in: finger events, raised by the player stand-in instead of a touch screen.
using System;

namespace Lean.Touch
{
    public class LeanFinger
    {
    }

    public static class LeanTouch
    {
        private static readonly LeanFinger finger = new LeanFinger();

        public static event Action<LeanFinger> OnFingerDown;
        public static event Action<LeanFinger> OnFingerUp;

        /// <summary>A finger touches the screen (stand-in entry point for the player and tests).</summary>
        public static void SimulateFingerDown()
        {
            OnFingerDown?.Invoke(finger);
        }

        /// <summary>The finger leaves the screen (stand-in entry point for the player and tests).</summary>
        public static void SimulateFingerUp()
        {
            OnFingerUp?.Invoke(finger);
        }

        /// <summary>Forgets every handler (tests start anew).</summary>
        public static void Reset()
        {
            OnFingerDown = null;
            OnFingerUp = null;
        }
    }
}
