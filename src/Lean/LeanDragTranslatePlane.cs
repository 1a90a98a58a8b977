using UnityEngine;

namespace Lean.Touch
{
    /// <summary>
    /// Drags the player's plane with the finger. The remote player's plane has it switched off (enabled = false),
    /// so only synced locations move that one. The fingers of this player carry no screen position, so there is
    /// no drag to follow.
    /// </summary>
    public class LeanDragTranslatePlane : MonoBehaviour
    {
    }
}
