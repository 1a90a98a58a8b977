using System;
using System.Collections.Generic;
using UnityEngine;

namespace ETHotfix
{
    /// <summary>
    /// Sits on a bullet. Flies it up the screen, or at its target once locked, and reports through TriggerAction
    /// (with the bullet's Image) when it is done: hit by a plane (PlaneCore reports that through the plane's
    /// handler), left the battle field or reached its target.
    /// </summary>
    public class Bullet : MonoBehaviour
    {
        /// <summary>
        /// World units a second.
        /// </summary>
        private const float Speed = 10f;

        /// <summary>
        /// Half the width and height of the battle field in world units (the 1080 x 1920 layout).
        /// </summary>
        private const float FieldHalfWidth = 3.75f;
        private const float FieldHalfHeight = 6.67f;

        /// <summary>
        /// The hit colliders of every bullet made, so a plane can tell a bullet from another plane.
        /// </summary>
        private static readonly HashSet<Collider2D> bulletColliders = new HashSet<Collider2D>();

        public Action<Transform> TriggerAction;

        private Transform image;
        private bool isLock;
        private Vector3 lockTarget;
        private bool isDone;

        internal static bool IsBulletCollider(Collider2D collider)
        {
            return bulletColliders.Contains(collider);
        }

        private void Awake()
        {
            this.image = this.transform.Find("Image");
            // The Image's collider is solid: only a plane whose collider is a trigger can be hit (a locked boss's is not).
            Collider2D collider = this.image.GetComponent<Collider2D>();
            if (collider != null)
            {
                collider.isTrigger = false;
                bulletColliders.Add(collider);
            }
        }

        /// <summary>
        /// Flies the bullet at the target (the boss) instead of straight up.
        /// </summary>
        public void SetLock(Vector3 target)
        {
            this.isLock = true;
            this.lockTarget = target;
        }

        private void Update()
        {
            if (this.isDone)
            {
                return;
            }
            Vector3 position = this.transform.position;
            if (this.isLock)
            {
                position = Vector3.MoveTowards(position, this.lockTarget, Speed * Time.deltaTime);
            }
            else
            {
                position = position + new Vector3(0, Speed * Time.deltaTime, 0);
            }
            this.transform.position = position;
            bool reached = this.isLock && position == this.lockTarget;
            bool outside = position.x < -FieldHalfWidth || position.x > FieldHalfWidth || position.y < -FieldHalfHeight || position.y > FieldHalfHeight;
            if (reached || outside)
            {
                this.isDone = true;
                this.TriggerAction?.Invoke(this.image);
            }
        }
    }
}
