// Stand-in for the Lean Pool plug-in: a pool of clones of one prefab.
using System.Collections.Generic;
using UnityEngine;

namespace Lean.Pool
{
    /// <summary>
    /// Spawn reuses a despawned clone or instantiates the prefab; Despawn hides the clone under the pool.
    /// With Recycle and Capacity clones out, Spawn gives the oldest clone still out.
    /// Preload, Persist, Stamp, Warnings and Notification are kept but not acted on.
    /// </summary>
    public class LeanGameObjectPool : MonoBehaviour
    {
        public enum NotificationType
        {
            None,
            IPoolable
        }

        public GameObject Prefab;
        public NotificationType Notification;
        public int Preload;
        public int Capacity;
        public bool Recycle;
        public bool Persist;
        public bool Stamp;
        public bool Warnings;
        private readonly List<GameObject> despawned = new List<GameObject>();
        private readonly List<GameObject> spawned = new List<GameObject>();

        /// <summary>Null when there is no prefab.</summary>
        public GameObject Spawn(Vector3 position, Quaternion rotation, Transform parent = null)
        {
            if (Prefab == null)
            {
                return null;
            }
            GameObject clone = null;
            while (clone == null && despawned.Count > 0)
            {
                clone = despawned[despawned.Count - 1];
                despawned.RemoveAt(despawned.Count - 1);
            }
            spawned.RemoveAll(s => s == null);
            if (clone == null && Recycle && Capacity > 0 && spawned.Count >= Capacity)
            {
                clone = spawned[0];
                spawned.RemoveAt(0);
            }
            if (clone == null)
            {
                clone = Instantiate(Prefab);
                clone.name = Prefab.name;
            }
            clone.transform.SetParent(parent);
            clone.transform.position = position;
            clone.SetActive(true);
            spawned.Add(clone);
            return clone;
        }

        /// <summary>The delay is not modelled: the clone is despawned at once.</summary>
        public void Despawn(GameObject clone, float delay = 0f)
        {
            if (clone == null)
            {
                return;
            }
            clone.SetActive(false);
            clone.transform.SetParent(transform);
            spawned.Remove(clone);
            if (!despawned.Contains(clone))
            {
                despawned.Add(clone);
            }
        }
    }
}
