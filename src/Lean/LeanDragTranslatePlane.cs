using UnityEngine;

namespace Lean.Touch
{
    /// <summary>
    /// Drags the player's plane with the finger: while a finger is down, each frame moves the object by as much
    /// as the finger moved. The remote player's plane has it switched off (enabled = false), so only synced
    /// locations move that one.
    /// </summary>
    public class LeanDragTranslatePlane : MonoBehaviour
    {
        void Update()
        {
            if (LeanTouch.Finger.Down)
            {
                this.transform.position += LeanTouch.Finger.WorldDelta;
            }
        }
    }
}
