// Stand-in for the Lean Touch plug-in: finger events, raised by the player stand-in instead of a touch screen.
using System;
using UnityEngine;

namespace Lean.Touch
{
    public class LeanFinger
    {
        /// <summary>The finger is on the screen.</summary>
        public bool Down;

        /// <summary>How far the finger moved since the last frame, in world units (the engine stand-in has no camera).</summary>
        public Vector3 WorldDelta;
    }

    public static class LeanTouch
    {
        private static readonly LeanFinger finger = new LeanFinger();

        public static event Action<LeanFinger> OnFingerDown;
        public static event Action<LeanFinger> OnFingerUp;

        /// <summary>The one finger of this player.</summary>
        public static LeanFinger Finger
        {
            get { return finger; }
        }

        /// <summary>A finger touches the screen (stand-in entry point for the player and tests).</summary>
        public static void SimulateFingerDown()
        {
            finger.Down = true;
            OnFingerDown?.Invoke(finger);
        }

        /// <summary>The finger leaves the screen (stand-in entry point for the player and tests).</summary>
        public static void SimulateFingerUp()
        {
            finger.Down = false;
            OnFingerUp?.Invoke(finger);
        }

        /// <summary>The finger moves by delta before the next frame; the frame after that it has stopped.</summary>
        public static void SimulateFingerMove(Vector3 delta)
        {
            finger.WorldDelta += delta;
            EngineLoop.OnFrame -= EndFrame;
            EngineLoop.OnFrame += EndFrame;
        }

        private static void EndFrame()
        {
            finger.WorldDelta = Vector3.zero;
            EngineLoop.OnFrame -= EndFrame;
        }

        /// <summary>Forgets every handler and lifts the finger (tests start anew).</summary>
        public static void Reset()
        {
            OnFingerDown = null;
            OnFingerUp = null;
            finger.Down = false;
            finger.WorldDelta = Vector3.zero;
        }
    }
}
