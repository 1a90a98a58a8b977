// Stand-in for Unity's UnityEngine.Transform: the engine is not available here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // World values are the parent's plus the local ones (no rotation or scale maths).
    public class Transform : Component
    {
        internal Transform parentTf;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localEuler;

        internal Transform()
        {
        }

        public Vector3 localPosition { get; set; }

        public Vector3 position
        {
            get { return parentTf == null ? localPosition : parentTf.position + localPosition; }
            set { localPosition = parentTf == null ? value : value - parentTf.position; }
        }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 eulerAngles
        {
            // Angles are summed as they are, not wrapped into the 0 to 360 range that Unity
            // returns.
            get { return parentTf == null ? localEuler : parentTf.eulerAngles + localEuler; }
            set { localEuler = parentTf == null ? value : value - parentTf.eulerAngles; }
        }

        public Transform parent
        {
            get { return parentTf; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            // An index out of range throws ArgumentOutOfRangeException from the list, where Unity
            // throws a UnityException.
            return children[index];
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            for (Transform t = p; t != null; t = t.parentTf)
            {
                if (t == this)
                {
                    Debug.LogError("Cannot parent " + name + " under itself or its own child.");
                    return;
                }
            }
            Vector3 world = position;
            Vector3 worldEuler = eulerAngles;
            // Detach keeps a root's scene or asset side.
            Detach();
            if (p != null)
            {
                parentTf = p;
                p.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = world;
                eulerAngles = worldEuler;
            }
            EngineLoop.Wake(go);
        }

        internal void Detach()
        {
            if (parentTf != null)
            {
                bool inScene = go.InScene;
                parentTf.children.Remove(this);
                parentTf = null;
                go.isAsset = !inScene;
            }
        }

        // Finds a child by slash path, inactive ones too. Inside a placeholder, missing children
        // are made (blank placeholders) on first use.
        public Transform Find(string n)
        {
            Transform current = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform child in current.children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    if (!current.go.isPlaceholder || current.destroyed)
                    {
                        return null;
                    }
                    next = new GameObject(part, false, true).transform;
                    next.parentTf = current;
                    current.children.Add(next);
                }
                current = next;
            }
            return current;
        }
    }
}
