// Stand-in for BDFramework's UFlux AWindow and IComponent (framework not available here).
namespace BDFramework.UFlux
{
    using UnityEngine;

    public interface IComponent
    {
        bool IsOpen { get; }
    }

    public abstract class AWindow : IComponent
    {
        // The UIManager loads the prefab of the [UI] path and sets Transform afterwards.
        protected AWindow(string path)
        {
        }

        protected AWindow(Transform transform)
        {
            Transform = transform;
        }

        public Transform Transform { get; internal set; }

        public bool IsOpen { get; private set; }

        public virtual void Init()
        {
        }

        public virtual void Open()
        {
            IsOpen = true;
            if (Transform != null)
            {
                Transform.gameObject.SetActive(true);
            }
        }

        public virtual void Close()
        {
            IsOpen = false;
            if (Transform != null)
            {
                Transform.gameObject.SetActive(false);
            }
        }

        public virtual void Destroy()
        {
        }

        // Called once a frame while the window is open.
        public virtual void Update()
        {
        }
    }
}
