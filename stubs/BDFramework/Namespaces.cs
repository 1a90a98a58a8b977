// Stand-in for BDFramework namespaces the game only imports with `using` (framework not available here): each needs
// one public type to exist for another assembly. BDFramework.Debug stays a namespace with no type named Debug.
namespace BDFramework.Sound
{
    public static class NamespacePlaceholder
    {
    }
}

namespace BDFramework.Attribute
{
    public static class NamespacePlaceholder
    {
    }
}

namespace BDFramework.Configure
{
    public static class NamespacePlaceholder
    {
    }
}

namespace BDFramework.BottomBar
{
    public static class NamespacePlaceholder
    {
    }
}

namespace BDFramework.UnitTest
{
    public static class NamespacePlaceholder
    {
    }
}

namespace BDFramework.Module.EventModule
{
    public static class NamespacePlaceholder
    {
    }
}

namespace BDFramework.Sys.Win
{
    public static class NamespacePlaceholder
    {
    }
}

namespace BDFramework.ObjectPool
{
    public static class NamespacePlaceholder
    {
    }
}

namespace BDFramework.UFlux.Reducer
{
    public static class NamespacePlaceholder
    {
    }
}

namespace BDFramework.Debug
{
    public static class NamespacePlaceholder
    {
    }
}
