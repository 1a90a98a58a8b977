// Stand-in for Google.Protobuf (the trimmed flavour ET uses): the message interface and its parser.
using System;

namespace Google.Protobuf
{
    /// <summary>
    /// What every generated message implements. Exactly these three members, as in ET's copy.
    /// </summary>
    public interface IMessage
    {
        void MergeFrom(CodedInputStream input);

        void WriteTo(CodedOutputStream output);

        int CalculateSize();
    }

    /// <summary>
    /// Creates messages through the factory the generated code gives (a MessagePool fetch) and
    /// fills them from bytes.
    /// </summary>
    public class MessageParser<T> where T : IMessage
    {
        private readonly Func<T> factory;

        public MessageParser(Func<T> factory)
        {
            this.factory = factory;
        }

        internal T CreateTemplate()
        {
            return this.factory();
        }

        public T ParseFrom(byte[] data, int offset, int length)
        {
            T message = this.factory();
            message.MergeFrom(new CodedInputStream(data, offset, length));
            return message;
        }
    }

    public static class ProtoPreconditions
    {
        public static T CheckNotNull<T>(T value, string name) where T : class
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
            return value;
        }
    }
}

namespace Google.Protobuf.Compatibility
{
    // Stand-in for Google.Protobuf.Compatibility: the src files only import the namespace.
    public static class NamespacePlaceholder
    {
    }
}

namespace Google.Protobuf.Reflection
{
    // Stand-in for Google.Protobuf.Reflection: the src files only import the namespace.
    public static class NamespacePlaceholder
    {
    }
}
