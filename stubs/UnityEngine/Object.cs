// Stand-in for Unity's UnityEngine.Object: the engine is not available here.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;

        internal int instanceId = Interlocked.Increment(ref lastId);
        internal bool destroyed;
        string storedName;

        // A GameObject and its components share one name.
        public string name
        {
            get { return NameHolder.storedName; }
            set { NameHolder.storedName = value; }
        }

        internal virtual Object NameHolder
        {
            get { return this; }
        }

        internal static bool IsAlive(Object o)
        {
            return (object)o != null && !o.destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xAlive = IsAlive(x);
            bool yAlive = IsAlive(y);
            if (!xAlive || !yAlive)
            {
                return xAlive == yAlive;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object o)
        {
            return IsAlive(o);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        // Clones a GameObject's whole tree (or the tree of a component's GameObject) into the scene.
        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null, true);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Instantiate(original, parent, false);
        }

        static T Instantiate<T>(T original, Transform parent, bool keepWorld) where T : Object
        {
            if (!IsAlive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // Other objects get a shallow field copy here, whereas Unity copies them through
                // serialization.
                Object copy = (Object)original.MemberwiseClone();
                copy.instanceId = Interlocked.Increment(ref lastId);
                return (T)copy;
            }

            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            // Fields are fixed before the clone enters the scene, since SetParent and Wake run Awake.
            foreach (Object o in map.Values)
            {
                if (o is Component c && !(c is Transform))
                {
                    FixClonedFields(c, map);
                    c.AfterClone();
                }
            }
            if (parent != null)
            {
                clone.transform.SetParent(parent, false);
            }
            else if (keepWorld)
            {
                clone.transform.localPosition = source.transform.position;
                clone.transform.eulerAngles = source.transform.eulerAngles;
            }
            EngineLoop.Wake(clone);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name, false, source.isPlaceholder);
            clone.SetActiveQuiet(source.activeSelf);
            Transform st = source.transform;
            Transform ct = clone.transform;
            ct.localPosition = st.localPosition;
            ct.localScale = st.localScale;
            ct.localEuler = st.localEuler;
            map[source] = clone;
            map[st] = ct;
            foreach (Component c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                // Every field is copied shallowly here, unserialized ones too, and lists or arrays
                // stay shared with the original; Unity copies only serialized fields and gives the
                // clone its own collections.
                var copy = (Component)c.MemberwiseClone();
                copy.instanceId = Interlocked.Increment(ref lastId);
                copy.go = clone;
                if (copy is MonoBehaviour mb)
                {
                    mb.awoken = false;
                    mb.started = false;
                }
                map[c] = copy;
                clone.components.Add(copy);
                EngineLoop.Register(copy);
            }
            foreach (Transform child in st.children)
            {
                GameObject childClone = CloneTree(child.gameObject, map);
                childClone.transform.parentTf = ct;
                ct.children.Add(childClone.transform);
            }
            return clone;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        // References into the cloned tree point at the clone; events start with no listeners.
        static void FixClonedFields(Component c, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in ReferenceFields(c.GetType()))
            {
                object value = f.GetValue(c);
                if (value is UnityEventBase)
                {
                    f.SetValue(c, Activator.CreateInstance(value.GetType(), true));
                }
                else if (value is Object o && map.TryGetValue(o, out Object mapped))
                {
                    f.SetValue(c, mapped);
                }
            }
        }

        static FieldInfo[] ReferenceFields(Type type)
        {
            if (fieldCache.TryGetValue(type, out FieldInfo[] fields))
            {
                return fields;
            }
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Object).IsAssignableFrom(f.FieldType) || typeof(UnityEventBase).IsAssignableFrom(f.FieldType))
                    {
                        list.Add(f);
                    }
                }
            }
            fields = list.ToArray();
            fieldCache[type] = fields;
            return fields;
        }

        public static void Destroy(Object obj)
        {
            // Destroys at once, so the object compares equal to null right after the call; Unity's
            // Destroy waits until the end of the current frame.
            DestroyNow(obj);
        }

        public static void Destroy(Object obj, float t)
        {
            if (t <= 0)
            {
                DestroyNow(obj);
            }
            else
            {
                EngineLoop.DestroyLater(obj, t);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!IsAlive(obj))
            {
                return;
            }
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            if (obj is GameObject go)
            {
                go.transform.Detach();
                var all = new List<GameObject>();
                Collect(go, all);
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        // Only OnDestroy is sent here; Unity sends OnDisable first to enabled
                        // behaviours on active objects.
                        SendOnDestroy(c);
                    }
                }
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components)
                    {
                        c.destroyed = true;
                    }
                    g.destroyed = true;
                }
                return;
            }
            if (obj is Component comp)
            {
                SendOnDestroy(comp);
                comp.gameObject.components.Remove(comp);
            }
            obj.destroyed = true;
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children)
            {
                Collect(child.gameObject, all);
            }
        }

        static void SendOnDestroy(Component c)
        {
            if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
            {
                EngineLoop.Send(mb, "OnDestroy", null);
            }
        }
    }
}
