// Stand-in for Unity's UnityEngine.GameObject: the engine is not available here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        // A placeholder stands for missing art: missing children and components are made on first use.
        internal bool isPlaceholder;
        // Only read on a root: an asset (a loaded prefab) is not in the scene and gets no Update.
        internal bool isAsset;
        bool active = true;
        readonly Transform tf;

        public GameObject(string name) : this(name, false, false)
        {
        }

        internal GameObject(string name, bool asset, bool placeholder)
        {
            isAsset = asset;
            isPlaceholder = placeholder;
            tf = new Transform();
            tf.go = this;
            components.Add(tf);
            this.name = name;
        }

        // A blank asset-side object standing for a prefab whose art is missing.
        internal static GameObject CreatePlaceholder(string name)
        {
            return new GameObject(name, true, true);
        }

        public Transform transform
        {
            get { return tf; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (tf.parentTf == null || tf.parentTf.go.activeInHierarchy); }
        }

        internal bool InScene
        {
            get
            {
                Transform t = tf;
                while (t.parentTf != null)
                {
                    t = t.parentTf;
                }
                return !t.go.isAsset;
            }
        }

        // Alive, active in the hierarchy and in the scene: what the player loop runs.
        internal bool IsLive
        {
            get { return !destroyed && activeInHierarchy && InScene; }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            if (value)
            {
                EngineLoop.Wake(this);
            }
        }

        internal void SetActiveQuiet(bool value)
        {
            active = value;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            if (isPlaceholder && !destroyed)
            {
                Type concrete = EngineLoop.ConcreteComponentType(type);
                if (concrete != null)
                {
                    Component made = AddComponent(concrete);
                    if (made is Collider2D collider)
                    {
                        // The missing art's colliders are trigger colliders.
                        collider.isTrigger = true;
                    }
                    return made;
                }
            }
            return null;
        }

        // Only what the object holds; nothing is made (the player stand-in reads texts with it).
        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            if (destroyed)
            {
                throw new InvalidOperationException("The GameObject " + name + " has been destroyed.");
            }
            if (type == typeof(Transform) || !typeof(Component).IsAssignableFrom(type))
            {
                throw new ArgumentException("Cannot add a component of type " + type.FullName);
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            EngineLoop.Register(c);
            if (c is MonoBehaviour mb && IsLive)
            {
                mb.awoken = true;
                EngineLoop.Send(mb, "Awake", null);
            }
            return c;
        }
    }
}
