// Namespaces the files import without using any of their types. A using of a namespace that holds no type
// does not compile, so each gets one empty type here.

namespace UI
{
    public static class NamespacePlaceholder
    {
    }
}

namespace UI.Hall
{
    public static class NamespacePlaceholder
    {
    }
}

namespace MouseManager
{
    public static class NamespacePlaceholder
    {
    }
}

namespace ccc
{
    public static class NamespacePlaceholder
    {
    }
}

namespace HotUpdate.Scripts.Tool
{
    public static class NamespacePlaceholder
    {
    }
}

namespace Common
{
    public static class NamespacePlaceholder
    {
    }
}

namespace WelrovoBMSystem.GameData
{
    public static class NamespacePlaceholder
    {
    }
}
