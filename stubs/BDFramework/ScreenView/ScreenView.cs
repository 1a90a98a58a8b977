// Stand-in for BDFramework's ScreenView (framework not available here): registered screens and navigation between them.
namespace BDFramework.ScreenView
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using BDFramework.Mgr;

    public interface IScreenView
    {
        void BeginInit();

        void BeginExit();
    }

    // Tags an IScreenView class with its screen id (the value of the screen enum member).
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ScreenViewAttribute : System.Attribute
    {
        // isDefault is accepted for the callers' signatures; the start navigates to its first screen itself.
        public ScreenViewAttribute(int index, bool isDefault = false)
        {
            Index = index;
        }

        internal int Index { get; }
    }

    public class ScreenViewLayer
    {
        private readonly Dictionary<int, IScreenView> screens = new Dictionary<int, IScreenView>();
        private int? currentId;

        // Creates every IScreenView class of asm tagged [ScreenView].
        public void RegisterScreens(Assembly asm)
        {
            foreach (Type type in asm.GetTypes())
            {
                if (type.IsAbstract || !typeof(IScreenView).IsAssignableFrom(type))
                {
                    continue;
                }
                ScreenViewAttribute attr = type.GetCustomAttribute<ScreenViewAttribute>(false);
                if (attr != null && !screens.ContainsKey(attr.Index))
                {
                    screens[attr.Index] = (IScreenView)Activator.CreateInstance(type, true);
                }
            }
        }

        // Exits the current screen, makes the new one current, then inits it. The id becomes current even
        // when no screen class is registered for it.
        public void BeginNavTo(Enum name)
        {
            int id = Convert.ToInt32(name);
            IScreenView old = null;
            if (currentId.HasValue)
            {
                screens.TryGetValue(currentId.Value, out old);
            }
            old?.BeginExit();
            currentId = id;
            if (screens.TryGetValue(id, out IScreenView next))
            {
                next.BeginInit();
            }
        }

        public bool CheckCurrentView(Enum name)
        {
            return currentId.HasValue && currentId.Value == Convert.ToInt32(name);
        }
    }

    public class ScreenViewManager : ManagerBase<ScreenViewManager, ScreenViewAttribute>
    {
        public ScreenViewLayer MainLayer { get; } = new ScreenViewLayer();
    }
}
