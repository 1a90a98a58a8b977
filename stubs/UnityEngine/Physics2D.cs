// Stand-in for Unity's UnityEngine.Collider2D and CircleCollider2D: the engine is not available here.
using System;

namespace UnityEngine
{
    // Overlaps are checked by EngineLoop each frame on world positions (x, y; no scale).
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        internal abstract bool Overlaps(Collider2D other);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override bool Overlaps(Collider2D other)
        {
            var circle = (CircleCollider2D)other;
            Vector3 a = transform.position;
            Vector3 b = circle.transform.position;
            float dx = a.x - b.x;
            float dy = a.y - b.y;
            float reach = radius + circle.radius;
            return dx * dx + dy * dy < reach * reach;
        }
    }
}
