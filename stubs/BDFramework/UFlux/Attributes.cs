// Stand-in for BDFramework's UFlux attributes (framework not available here): [UI], [UIMessage], [TransformPath].
namespace BDFramework.UFlux
{
    using System;

    // Tags an AWindow subclass with its window id and prefab path. No type named `UI` may exist: `[UI(..)]` binds to this class only because no attribute is named `UI`.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class UIAttribute : System.Attribute
    {
        // Takes an int or an enum constant (e.g. WinEnum.Win_Skin); System.Enum is not a valid attribute parameter type.
        public UIAttribute(object index, string resourcePath)
        {
            Index = Convert.ToInt32(index);
            ResourcePath = resourcePath;
        }

        internal int Index { get; }

        internal string ResourcePath { get; }
    }

    // Marks a window method `void X(UIMessageData)` that receives the message whose name has this value.
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class UIMessageAttribute : System.Attribute
    {
        public UIMessageAttribute(int messageId)
        {
            MessageId = messageId;
        }

        internal int MessageId { get; }
    }

    // Binds a window field to the child at this path under the window's root before Init().
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class TransformPathAttribute : System.Attribute
    {
        public TransformPathAttribute(string path)
        {
            Path = path;
        }

        internal string Path { get; }
    }
}
