// Stand-in for BDFramework's ResourceMgr.BResources (framework and art not available here): prefabs are blank
// placeholders, text assets are read from the Resources folder next to the running assembly.
namespace BDFramework.ResourceMgr
{
    using System;
    using System.IO;
    using UnityEngine;

    public static class BResources
    {
        private static readonly string[] TextExtensions = { ".json", ".txt", ".bytes" };

        internal static string ResourcesRoot => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : UnityEngine.Object
        {
            if (typeof(T) == typeof(GameObject))
            {
                string name = path.Substring(path.LastIndexOf('/') + 1);
                return (T)(UnityEngine.Object)GameObject.CreatePlaceholder(name);
            }
            if (typeof(T) == typeof(TextAsset))
            {
                foreach (string extension in TextExtensions)
                {
                    string file = Path.Combine(ResourcesRoot, path + extension);
                    if (File.Exists(file))
                    {
                        return (T)(UnityEngine.Object)new TextAsset(File.ReadAllText(file));
                    }
                }
                BDebug.LogError("BResources: no text asset " + path + " under " + ResourcesRoot);
                return null;
            }
            BDebug.LogError("BResources: cannot load " + typeof(T).Name + " " + path);
            return null;
        }

        // Calls back at once with Load's result.
        public static void AsyncLoad<T>(string path, Action<T> callback) where T : UnityEngine.Object
        {
            T result = Load<T>(path);
            callback?.Invoke(result);
        }
    }
}
