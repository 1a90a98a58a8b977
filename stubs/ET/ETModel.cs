// Stand-in for the ET framework's model-side entities (ETModel.Component, Entity, Game).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ETModel
{
    /// <summary>
    /// A model-side part of an entity; AddComponent gives it a scene GameObject named after its type.
    /// </summary>
    public class Component : IDisposable
    {
        public GameObject GameObject { get; internal set; }

        public bool IsDisposed { get; private set; }

        public virtual void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }
            this.IsDisposed = true;
            if (this.GameObject != null)
            {
                UnityEngine.Object.Destroy(this.GameObject);
            }
        }
    }

    /// <summary>
    /// Holds components, one per type.
    /// </summary>
    public class Entity : Component
    {
        private readonly Dictionary<Type, Component> components = new Dictionary<Type, Component>();

        public K AddComponent<K>() where K : Component, new()
        {
            if (this.components.ContainsKey(typeof(K)))
            {
                throw new InvalidOperationException($"AddComponent: {typeof(K).Name} is already added");
            }
            K component = new K();
            component.GameObject = new GameObject(typeof(K).Name);
            this.components.Add(typeof(K), component);
            return component;
        }

        public K GetComponent<K>() where K : Component
        {
            this.components.TryGetValue(typeof(K), out Component component);
            return (K)component;
        }

        public void RemoveComponent<K>() where K : Component
        {
            if (this.components.Remove(typeof(K), out Component component))
            {
                component.Dispose();
            }
        }

        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }
            foreach (Component component in this.components.Values)
            {
                component.Dispose();
            }
            this.components.Clear();
            base.Dispose();
        }
    }

    public static class Game
    {
        private static Entity scene;

        public static Entity Scene
        {
            get { return scene ??= new Entity(); }
        }

        /// <summary>
        /// Called by ETHotfix.Game.Close.
        /// </summary>
        internal static void Close()
        {
            scene?.Dispose();
            scene = null;
        }
    }
}
