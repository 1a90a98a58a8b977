// Stand-in for the Unity player loop (frames, messages, coroutines, 2D triggers): the engine is not available here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        sealed class Routine
        {
            internal int id;
            internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            internal object wait;
            internal double resumeAt;
            internal int frame;
            internal bool done;
        }

        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Collider2D> colliders = new List<Collider2D>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<KeyValuePair<Object, double>> laterDestroys = new List<KeyValuePair<Object, double>>();
        static HashSet<long> overlaps = new HashSet<long>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<Type, Type> concreteTypes = new Dictionary<Type, Type>();
        static int frame;
        static int lastRoutineId;

        // Plug-ins (tweens, animations) advance here once a frame.
        public static event Action OnFrame;

        // Like Unity's own: async continuations posted to the main thread run at the next frame,
        // and an exception escaping an async void method is logged instead of ending the process.
        sealed class MainThreadContext : System.Threading.SynchronizationContext
        {
            internal readonly System.Collections.Concurrent.ConcurrentQueue<KeyValuePair<System.Threading.SendOrPostCallback, object>> posted =
                new System.Collections.Concurrent.ConcurrentQueue<KeyValuePair<System.Threading.SendOrPostCallback, object>>();

            public override void Post(System.Threading.SendOrPostCallback d, object state)
            {
                posted.Enqueue(new KeyValuePair<System.Threading.SendOrPostCallback, object>(d, state));
            }
        }

        static readonly MainThreadContext context = new MainThreadContext();

        public static void Tick(float deltaTime)
        {
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            frame++;
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;
            for (int n = context.posted.Count; n > 0 && context.posted.TryDequeue(out var work); n--)
            {
                try
                {
                    work.Key(work.Value);
                }
                catch (Exception e)
                {
                    LogException(e);
                }
            }

            MonoBehaviour[] snapshot = behaviours.ToArray();
            foreach (MonoBehaviour mb in snapshot)
            {
                if (Runs(mb) && !mb.started)
                {
                    // A behaviour that was not awoken earlier gets Awake here, in the same frame
                    // as its Start and only once it is enabled; Unity calls Awake when the
                    // GameObject becomes active, even for a disabled behaviour.
                    if (!mb.awoken)
                    {
                        mb.awoken = true;
                        Send(mb, "Awake", null);
                    }
                    mb.started = true;
                    Send(mb, "Start", null);
                }
            }
            foreach (MonoBehaviour mb in snapshot)
            {
                if (mb.started && Runs(mb))
                {
                    Send(mb, "Update", null);
                }
            }

            Action handlers = OnFrame;
            if (handlers != null)
            {
                foreach (Action handler in handlers.GetInvocationList())
                {
                    try
                    {
                        handler();
                    }
                    catch (Exception e)
                    {
                        LogException(e);
                    }
                }
            }

            foreach (Routine r in routines.ToArray())
            {
                if (!r.done && r.frame < frame && Ready(r))
                {
                    Step(r);
                }
            }
            routines.RemoveAll(r => r.done);

            foreach (KeyValuePair<Object, double> later in laterDestroys.ToArray())
            {
                if (Reached(later.Value))
                {
                    laterDestroys.Remove(later);
                    Object.DestroyNow(later.Key);
                }
            }

            CheckTriggers();
            behaviours.RemoveAll(mb => mb.destroyed);
            colliders.RemoveAll(c => c.destroyed);
        }

        // Runs the first step now; then one step a frame once what it yielded is ready.
        public static int StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                return 0;
            }
            // The routine belongs to no behaviour, so deactivating or destroying a GameObject does
            // not stop it; only StopCoroutine or Reset ends it early. Unity stops a
            // MonoBehaviour's coroutines when its GameObject is deactivated or destroyed.
            var r = new Routine();
            r.id = ++lastRoutineId;
            r.stack.Push(routine);
            routines.Add(r);
            Step(r);
            return r.id;
        }

        public static void StopCoroutine(int id)
        {
            foreach (Routine r in routines)
            {
                if (r.id == id)
                {
                    r.done = true;
                }
            }
        }

        // Forgets every scene object, coroutine, handler and saved pref; time starts again at 0.
        public static void Reset()
        {
            behaviours.Clear();
            colliders.Clear();
            foreach (Routine r in routines)
            {
                r.done = true;
            }
            routines.Clear();
            context.posted.Clear();
            laterDestroys.Clear();
            overlaps = new HashSet<long>();
            OnFrame = null;
            frame = 0;
            Time.now = 0;
            Time.deltaTime = 0;
            PlayerPrefs.Clear();
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.go.IsLive;
        }

        static void Step(Routine r)
        {
            r.frame = frame;
            r.wait = null;
            while (!r.done)
            {
                IEnumerator top = r.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    LogException(e);
                    r.done = true;
                    return;
                }
                if (!moved)
                {
                    r.stack.Pop();
                    if (r.stack.Count == 0)
                    {
                        r.done = true;
                    }
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator nested)
                {
                    r.stack.Push(nested);
                    continue;
                }
                r.wait = yielded;
                if (yielded is WaitForSeconds seconds)
                {
                    r.resumeAt = Time.now + seconds.seconds;
                }
                return;
            }
        }

        static bool Ready(Routine r)
        {
            if (r.wait is WaitForSeconds)
            {
                return Reached(r.resumeAt);
            }
            if (r.wait is AsyncOperation op)
            {
                return op.isDone;
            }
            return true;
        }

        // Game time has come to the moment, within rounding.
        static bool Reached(double moment)
        {
            return Time.now + 1e-5 >= moment;
        }

        internal static void DestroyLater(Object obj, float t)
        {
            laterDestroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
            }
            if (c is Collider2D collider)
            {
                colliders.Add(collider);
            }
        }

        // Awake for every not yet awoken MonoBehaviour under go that is now active in the scene.
        internal static void Wake(GameObject go)
        {
            if (go.IsLive)
            {
                WakeTree(go);
            }
        }

        static void WakeTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed)
                {
                    mb.awoken = true;
                    Send(mb, "Awake", null);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (!child.destroyed && child.gameObject.activeSelf)
                {
                    WakeTree(child.gameObject);
                }
            }
        }

        // Calls a Unity message (any visibility, declared anywhere below MonoBehaviour) if the type has it.
        internal static void Send(MonoBehaviour mb, string message, object arg)
        {
            MethodInfo m = FindMessage(mb.GetType(), message);
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException ?? e);
            }
        }

        static MethodInfo FindMessage(Type type, string message)
        {
            if (messages.TryGetValue((type, message), out MethodInfo found))
            {
                return found;
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(flags))
                {
                    // Only messages with no parameter, or with one Collider2D parameter, are found
                    // here, so a Unity message that takes any other parameter is never called.
                    ParameterInfo[] ps = m.GetParameters();
                    if (m.Name == message && !m.IsGenericMethod
                        && (ps.Length == 0 || (ps.Length == 1 && ps[0].ParameterType == typeof(Collider2D))))
                    {
                        found = m;
                        break;
                    }
                }
            }
            messages[(type, message)] = found;
            return found;
        }

        internal static void LogException(Exception e)
        {
            Console.WriteLine("Exception: " + e);
        }

        // The type a placeholder makes for GetComponent(type): the type itself, or for an abstract
        // component type its first concrete subclass (by name) in the same assembly.
        internal static Type ConcreteComponentType(Type type)
        {
            if (concreteTypes.TryGetValue(type, out Type found))
            {
                return found;
            }
            if (typeof(Component).IsAssignableFrom(type) && type != typeof(Transform) && !type.IsGenericTypeDefinition)
            {
                if (!type.IsAbstract)
                {
                    found = type;
                }
                else
                {
                    found = type.Assembly.GetTypes()
                        .Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition && type.IsAssignableFrom(t))
                        .OrderBy(t => t.FullName, StringComparer.Ordinal)
                        .FirstOrDefault();
                }
            }
            concreteTypes[type] = found;
            return found;
        }

        // Reports each new overlap of two active colliders (one a trigger) once, to the
        // MonoBehaviours on both colliders' GameObjects.
        static void CheckTriggers()
        {
            var live = new List<Collider2D>();
            foreach (Collider2D c in colliders)
            {
                if (!c.destroyed && c.enabled && c.go.IsLive)
                {
                    live.Add(c);
                }
            }
            var now = new HashSet<long>();
            var entered = new List<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i];
                    Collider2D b = live[j];
                    // No Rigidbody2D is needed for a pair to trigger here, whereas Unity sends
                    // trigger messages only when one of the two colliders has one attached.
                    if (a.go == b.go || !(a.isTrigger || b.isTrigger) || !a.Overlaps(b))
                    {
                        continue;
                    }
                    int lo = Math.Min(a.instanceId, b.instanceId);
                    int hi = Math.Max(a.instanceId, b.instanceId);
                    long key = ((long)lo << 32) | (uint)hi;
                    now.Add(key);
                    if (!overlaps.Contains(key))
                    {
                        entered.Add(new KeyValuePair<Collider2D, Collider2D>(a, b));
                    }
                }
            }
            overlaps = now;
            // Overlaps are tested once a Tick, after everything else, and not in fixed physics
            // steps. Only OnTriggerEnter2D is sent; Unity also sends OnTriggerStay2D and
            // OnTriggerExit2D.
            foreach (KeyValuePair<Collider2D, Collider2D> pair in entered)
            {
                SendTrigger(pair.Key, pair.Value);
                SendTrigger(pair.Value, pair.Key);
            }
        }

        static void SendTrigger(Collider2D self, Collider2D other)
        {
            if (self.destroyed || other.destroyed)
            {
                return;
            }
            foreach (Component c in self.go.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    Send(mb, "OnTriggerEnter2D", other);
                }
            }
        }
    }
}
