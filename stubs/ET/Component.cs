// Stand-in for the ET framework's hotfix entities (ETHotfix.Component, Entity, Scene).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ETHotfix
{
    /// <summary>
    /// A part of an entity. AddComponent gives it a scene GameObject named after its type.
    /// </summary>
    public class Component : IDisposable
    {
        public GameObject GameObject { get; internal set; }

        public bool IsDisposed { get; private set; }

        internal Entity Parent;

        /// <summary>
        /// Marks the component disposed, destroys its GameObject and takes it out of its entity.
        /// </summary>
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
            this.Parent?.Forget(this);
            this.Parent = null;
        }
    }

    /// <summary>
    /// A component that holds other components, one per type. Adding one runs its [ObjectSystem] AwakeSystem.
    /// </summary>
    public class Entity : Component
    {
        private readonly Dictionary<Type, Component> components = new Dictionary<Type, Component>();

        public K AddComponent<K>() where K : Component, new()
        {
            K component = this.Add<K>();
            foreach (object system in Game.EventSystem.AwakeSystems(typeof(K)))
            {
                (system as AwakeSystem<K>)?.Awake(component);
            }
            return component;
        }

        public K AddComponent<K, A, B>(A a, B b) where K : Component, new()
        {
            K component = this.Add<K>();
            foreach (object system in Game.EventSystem.AwakeSystems(typeof(K)))
            {
                (system as AwakeSystem<K, A, B>)?.Awake(component, a, b);
            }
            return component;
        }

        private K Add<K>() where K : Component, new()
        {
            if (this.components.ContainsKey(typeof(K)))
            {
                throw new InvalidOperationException($"AddComponent: {typeof(K).Name} is already added");
            }
            K component = new K { GameObject = new GameObject(typeof(K).Name), Parent = this };
            this.components.Add(typeof(K), component);
            return component;
        }

        public K GetComponent<K>() where K : Component
        {
            this.components.TryGetValue(typeof(K), out Component component);
            return (K)component;
        }

        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }
            foreach (Component component in new List<Component>(this.components.Values))
            {
                component.Dispose();
            }
            this.components.Clear();
            base.Dispose();
        }

        internal void Forget(Component component)
        {
            Type type = component.GetType();
            if (this.components.TryGetValue(type, out Component held) && held == component)
            {
                this.components.Remove(type);
            }
        }
    }

    /// <summary>
    /// The root entity, Game.Scene.
    /// </summary>
    public sealed class Scene : Entity
    {
    }
}
