// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour: the engine is not available here.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        internal override Object NameHolder
        {
            get { return (object)go != null ? go : this; }
        }

        public GameObject gameObject
        {
            get { return go; }
        }

        public Transform transform
        {
            get { return go.transform; }
        }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return go.GetComponent(type);
        }

        // Stand-ins that hold state objects of their own override this to copy them when cloned
        // by Instantiate (fields are copied shallow; Object references into the tree are re-pointed).
        internal virtual void AfterClone()
        {
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }
    }

    // Messages the loop sends by name, as Unity does: Awake, Start, Update, OnTriggerEnter2D, OnDestroy.
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
    }
}
