// Stand-in for BDFramework's UFlux UIManager (framework not available here): loads the [UI] windows of an
// assembly that the caller names, binds its [TransformPath] fields, shows/closes it by id and routes UIMessageData to [UIMessage] methods.
namespace BDFramework.UFlux
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using BDFramework.Mgr;
    using BDFramework.ResourceMgr;
    using UnityEngine;

    public class UIManager : ManagerBase<UIManager, UIAttribute>
    {
        private const BindingFlags MemberFlags =
            BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;

        private readonly Dictionary<int, AWindow> windows = new Dictionary<int, AWindow>();

        public UIManager()
        {
            UIRoot = new GameObject("UIRoot").transform;
        }

        public Transform UIRoot { get; }

        /// <summary>
        /// Loads the windows of asm whose [UI] id is one of ids; the others stay unloaded, so their listeners never run.
        /// </summary>
        public void LoadWindows(Assembly asm, params Enum[] ids)
        {
            EngineLoop.OnFrame -= UpdateOpenWindows;
            EngineLoop.OnFrame += UpdateOpenWindows;
            foreach (Type type in asm.GetTypes())
            {
                if (type.IsAbstract || !typeof(AWindow).IsAssignableFrom(type))
                {
                    continue;
                }
                UIAttribute attr = type.GetCustomAttribute<UIAttribute>(false);
                if (attr == null || windows.ContainsKey(attr.Index) || !Array.Exists(ids, id => Convert.ToInt32(id) == attr.Index))
                {
                    continue;
                }
                AWindow window = CreateWindow(type, attr.ResourcePath);
                if (window == null)
                {
                    continue;
                }
                windows[attr.Index] = window;
                window.Transform.gameObject.SetActive(false);
                BindTransformPaths(window);
                try
                {
                    window.Init();
                }
                catch (Exception e)
                {
                    BDebug.LogError("UIManager: " + type.Name + ".Init failed: " + e);
                }
            }
        }

        /// <summary>
        /// In this stub, resetMask and layer are ignored and the window is only opened.
        /// BDFramework's UIManager places the window under the layer it is given.
        /// </summary>
        public void ShowWindow(Enum id, bool resetMask = false, UILayer layer = UILayer.Center)
        {
            AWindow window = GetWindow(id);
            if (window == null)
            {
                BDebug.LogError("UIManager: no window loaded for " + id + " (" + Convert.ToInt32(id) + ")");
                return;
            }
            window.Open();
        }

        public void CloseWindow(Enum id, bool resetMask = false)
        {
            GetWindow(id)?.Close();
        }

        public AWindow GetWindow(Enum id)
        {
            windows.TryGetValue(Convert.ToInt32(id), out AWindow window);
            return window;
        }

        // Calls the loaded window's method tagged [UIMessage(n)] with n == the value of data's name; dropped if none.
        public void SendMessage(Enum id, UIMessageData data)
        {
            AWindow window = GetWindow(id);
            if (window == null || data == null)
            {
                return;
            }
            int messageId = Convert.ToInt32(data.Name);
            for (Type t = window.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(MemberFlags))
                {
                    UIMessageAttribute attr = method.GetCustomAttribute<UIMessageAttribute>(false);
                    if (attr != null && attr.MessageId == messageId)
                    {
                        method.Invoke(window, BindingFlags.DoNotWrapExceptions, null, new object[] { data }, null);
                        return;
                    }
                }
            }
        }

        internal override void OnReset()
        {
            EngineLoop.OnFrame -= UpdateOpenWindows;
        }

        // Prefers the (string path) ctor; the (Transform) ctor gets the instantiated prefab.
        private AWindow CreateWindow(Type type, string path)
        {
            ConstructorInfo byPath = type.GetConstructor(new[] { typeof(string) });
            ConstructorInfo byTransform = type.GetConstructor(new[] { typeof(Transform) });
            if (byPath == null && byTransform == null)
            {
                BDebug.LogError("UIManager: " + type.Name + " has no (string) or (Transform) constructor");
                return null;
            }
            GameObject prefab = BResources.Load<GameObject>(path);
            GameObject go = UnityEngine.Object.Instantiate(prefab, UIRoot);
            go.name = type.Name;
            if (byPath != null)
            {
                AWindow window = (AWindow)byPath.Invoke(BindingFlags.DoNotWrapExceptions, null, new object[] { path }, null);
                window.Transform = go.transform;
                return window;
            }
            return (AWindow)byTransform.Invoke(BindingFlags.DoNotWrapExceptions, null, new object[] { go.transform }, null);
        }

        private static void BindTransformPaths(AWindow window)
        {
            for (Type t = window.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(MemberFlags))
                {
                    TransformPathAttribute attr = field.GetCustomAttribute<TransformPathAttribute>(false);
                    if (attr == null)
                    {
                        continue;
                    }
                    Transform found = window.Transform.Find(attr.Path.TrimEnd('/'));
                    if (found == null)
                    {
                        BDebug.LogError("UIManager: " + window.GetType().Name + " has no child " + attr.Path);
                        continue;
                    }
                    if (field.FieldType == typeof(Transform))
                    {
                        field.SetValue(window, found);
                    }
                    else
                    {
                        field.SetValue(window, found.GetComponent(field.FieldType));
                    }
                }
            }
        }

        private void UpdateOpenWindows()
        {
            foreach (AWindow window in new List<AWindow>(windows.Values))
            {
                if (!window.IsOpen)
                {
                    continue;
                }
                try
                {
                    window.Update();
                }
                catch (Exception e)
                {
                    BDebug.LogError("UIManager: " + window.GetType().Name + ".Update failed: " + e);
                }
            }
        }
    }
}
