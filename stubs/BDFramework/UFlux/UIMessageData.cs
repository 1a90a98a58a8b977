// Stand-in for BDFramework's UFlux UIMessageData (framework not available here): a message name and its payload.
namespace BDFramework.UFlux
{
    using System;

    public class UIMessageData
    {
        public UIMessageData(Enum name, object data)
        {
            Name = name;
            Data = data;
        }

        internal Enum Name { get; }

        internal object Data { get; }

        public T GetData<T>()
        {
            return (T)Data;
        }
    }

    // Stand-in for BDFramework's UFlux UILayer: the layer argument of ShowWindow (inert here).
    public enum UILayer
    {
        Center,
        Top,
    }
}
