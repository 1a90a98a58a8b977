// Stand-in for the ET framework's message side: the opcode attribute, the message pool and the hotfix message interfaces.
using System;

namespace ETModel
{
    /// <summary>
    /// Gives a message class its opcode: [Message(17088)] / [ETModel.MessageAttribute((ushort)17091)].
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class MessageAttribute : Attribute
    {
        public MessageAttribute(ushort opcode)
        {
            this.Opcode = opcode;
        }

        public ushort Opcode { get; }
    }
}

namespace ETModel.Protocol
{
    // Stand-in for ETModel.Protocol: the src files only import the namespace.
    public static class NamespacePlaceholder
    {
    }
}

namespace ETModel.Net
{
    // Stand-in for ETModel.Net: the src files only import the namespace.
    public static class NamespacePlaceholder
    {
    }
}

namespace ETHotfix
{
    /// <summary>
    /// Hotfix message marker; distinct from Google.Protobuf.IMessage (generated classes list both),
    /// and derived from it so parsers and codecs accept every hotfix message.
    /// </summary>
    public interface IMessage : Google.Protobuf.IMessage
    {
    }

    /// <summary>
    /// A message with the actor envelope (fields 90-93).
    /// </summary>
    public interface IActorMessage : IMessage
    {
        int RpcId { get; set; }

        int Error { get; set; }

        string Message { get; set; }

        long ActorId { get; set; }
    }

    /// <summary>
    /// The parsers' factory. No pooling: every fetch is a new instance and Recycle forgets it.
    /// </summary>
    public class MessagePool
    {
        public static MessagePool Instance { get; } = new MessagePool();

        public object Fetch(Type type)
        {
            return Activator.CreateInstance(type);
        }

        public void Recycle(object obj)
        {
        }
    }
}
