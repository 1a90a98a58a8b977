// Stand-in for Unity's UnityEngine.EventSystems namespace (only named in using directives): the engine is not available here.

namespace UnityEngine.EventSystems
{
    public static class NamespacePlaceholder
    {
    }
}
