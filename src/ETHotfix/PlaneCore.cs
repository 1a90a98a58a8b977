using System;
using System.Collections.Generic;
using UnityEngine;

namespace ETHotfix
{
    /// <summary>
    /// Sits on a plane's "Image" (the object with its collider). Flies the plane (the Image's parent) along its
    /// route and reports the bullets that hit it.
    /// </summary>
    public class PlaneCore : MonoBehaviour
    {
        /// <summary>
        /// Seconds a plane without a route stays where it was made.
        /// </summary>
        private const float NoRouteLifeTime = 10f;

        /// <summary>
        /// False while the plane is frozen, dying or gone; it then keeps its place.
        /// </summary>
        public bool IsOnMove;

        /// <summary>
        /// Called once, when the route is over (or the plane has been cleared away).
        /// </summary>
        public Action EndAction;

        /// <summary>
        /// Called with the bullet's collider and this plane's object id when a bullet hits.
        /// </summary>
        public Action<Collider2D, string> OnCollisionAction;

        private List<PlaneLocation> points;
        private string objectId;
        private double step;
        private bool hasRoute;
        private double moveTime;
        private bool isClear;
        private bool isEnd;

        /// <summary>
        /// points: the route (null without one); step: seconds from one route point to the next.
        /// </summary>
        public void Init(List<PlaneLocation> points, string objectId, double step, bool hasRoute)
        {
            this.points = points;
            this.objectId = objectId;
            this.step = step;
            this.hasRoute = hasRoute && points != null && points.Count > 0;
            this.moveTime = 0;
            this.isClear = false;
            this.isEnd = false;
            this.IsOnMove = true;
            // A bullet hits the plane through the Image's collider. Not dead: while the art is missing, looking the
            // collider up is what makes it (a placeholder makes the components looked up in it).
            this.GetComponent<Collider2D>();
        }

        /// <summary>
        /// Sends the plane away: its route ends on the next frame.
        /// </summary>
        public void Clear()
        {
            this.isClear = true;
        }

        private void Update()
        {
            if (this.isEnd)
            {
                return;
            }
            if (this.isClear)
            {
                End();
                return;
            }
            if (!this.IsOnMove)
            {
                return;
            }
            this.moveTime += Time.deltaTime;
            if (!this.hasRoute)
            {
                if (this.moveTime >= NoRouteLifeTime)
                {
                    End();
                }
                return;
            }
            double at = this.moveTime / this.step;
            int last = this.points.Count - 1;
            if (!(at < last))
            {
                Place(this.points[last], this.points[last], 0);
                End();
                return;
            }
            int index = (int)at;
            Place(this.points[index], this.points[index + 1], (float)(at - index));
        }

        /// <summary>
        /// Puts the plane t of the way from a to b, facing a's angle.
        /// </summary>
        private void Place(PlaneLocation a, PlaneLocation b, float t)
        {
            Transform plane = this.transform.parent != null ? this.transform.parent : this.transform;
            plane.position = new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, 0);
            plane.eulerAngles = new Vector3(0, 0, a.angle);
        }

        private void End()
        {
            this.isEnd = true;
            this.IsOnMove = false;
            this.EndAction?.Invoke();
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            if (Bullet.IsBulletCollider(other))
            {
                this.OnCollisionAction?.Invoke(other, this.objectId);
            }
        }
    }
}
