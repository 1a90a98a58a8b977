// Stand-in for BDFramework's DataListener (framework not available here): named services of keyed values whose
// listeners are called synchronously when a value is set.
namespace BDFramework.DataListener
{
    using System;
    using System.Collections.Generic;

    public abstract class ADataListener
    {
        internal const int MaxCachedValues = 20;

        // Registered keys and their last value.
        internal readonly Dictionary<string, object> dataMap = new Dictionary<string, object>();

        internal readonly Dictionary<string, List<Action<object>>> callbackMap = new Dictionary<string, List<Action<object>>>();

        // Values set while a key had no listener, replayed to a later listener that asks for them.
        internal readonly Dictionary<string, Queue<object>> valueCacheMap = new Dictionary<string, Queue<object>>();
    }

    public class DataListenerService : ADataListener
    {
    }

    public static class DataListenerServer
    {
        private static readonly Dictionary<string, DataListenerService> services = new Dictionary<string, DataListenerService>();

        // Returns the service of that name, made on first use (Create is idempotent).
        public static DataListenerService Create(string name)
        {
            if (!services.TryGetValue(name, out DataListenerService service))
            {
                service = new DataListenerService();
                services[name] = service;
            }
            return service;
        }

        // Same as Create: a service asked for before anyone created it is made then, so it is shared from the start.
        public static DataListenerService GetService(string name)
        {
            return Create(name);
        }

        internal static void Reset()
        {
            services.Clear();
        }
    }

    // Keys are the enum member names (Msg.X -> "X").
    public static class DataListenerTools
    {
        public static void AddData(this ADataListener dl, Enum name)
        {
            string key = name.ToString();
            if (!dl.dataMap.ContainsKey(key))
            {
                dl.dataMap[key] = null;
            }
        }

        public static void SetData(this ADataListener dl, Enum name, object value = null, bool isTriggerCallback = true)
        {
            string key = name.ToString();
            if (!dl.dataMap.ContainsKey(key))
            {
                BDebug.LogError("DataListener: key " + key + " is not registered (AddData first); value dropped");
                return;
            }
            dl.dataMap[key] = value;
            if (!isTriggerCallback)
            {
                return;
            }
            if (!dl.callbackMap.TryGetValue(key, out List<Action<object>> callbacks) || callbacks.Count == 0)
            {
                if (!dl.valueCacheMap.TryGetValue(key, out Queue<object> cache))
                {
                    cache = new Queue<object>();
                    dl.valueCacheMap[key] = cache;
                }
                cache.Enqueue(value);
                while (cache.Count > ADataListener.MaxCachedValues)
                {
                    cache.Dequeue();
                }
                return;
            }
            foreach (Action<object> callback in callbacks.ToArray())
            {
                callback(value);
            }
        }

        // order and triggerNum are accepted for the callers' signatures; every caller passes -1 (call in the
        // order added, no limit).
        public static void AddListener(this ADataListener dl, Enum name, Action<object> callback, int order = -1,
            int triggerNum = -1, bool isTriggerCacheData = false)
        {
            if (callback == null)
            {
                return;
            }
            string key = name.ToString();
            if (!dl.callbackMap.TryGetValue(key, out List<Action<object>> callbacks))
            {
                callbacks = new List<Action<object>>();
                dl.callbackMap[key] = callbacks;
            }
            callbacks.Add(callback);
            if (isTriggerCacheData && dl.valueCacheMap.TryGetValue(key, out Queue<object> cache))
            {
                dl.valueCacheMap.Remove(key);
                foreach (object value in cache)
                {
                    callback(value);
                }
            }
        }

        public static void AddListener(this ADataListener dl, Enum name, Action<object> callback, bool isTriggerCacheData)
        {
            AddListener(dl, name, callback, -1, -1, isTriggerCacheData);
        }

        public static void RemoveListener(this ADataListener dl, Enum name, Action<object> callback)
        {
            if (dl.callbackMap.TryGetValue(name.ToString(), out List<Action<object>> callbacks))
            {
                callbacks.Remove(callback);
            }
        }

        // The value is handed on cast to T.
        public static void AddListener<T>(this ADataListener dl, Enum name, Action<T> callback, int order = -1,
            int triggerNum = -1, bool isTriggerCacheData = false) where T : class
        {
            if (callback == null)
            {
                return;
            }
            AddListener(dl, name, (object o) => callback((T)o), order, triggerNum, isTriggerCacheData);
        }

        public static void AddListener<T>(this ADataListener dl, Enum name, Action<T> callback, bool isTriggerCacheData)
            where T : class
        {
            AddListener(dl, name, callback, -1, -1, isTriggerCacheData);
        }
    }
}
