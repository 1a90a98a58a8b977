// Stand-in for the ET framework's object systems and message handlers (ETHotfix.AwakeSystem, AMHandler and their attributes).
using System;

namespace ETHotfix
{
    /// <summary>
    /// Marks an AwakeSystem for Game.EventSystem.Add.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ObjectSystemAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks an AMHandler for Game.EventSystem.Add.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class MessageHandlerAttribute : Attribute
    {
    }

    internal interface IObjectSystem
    {
        Type Type { get; }
    }

    internal interface IMHandler
    {
        Type MessageType { get; }

        void Handle(Session session, object message);
    }

    /// <summary>
    /// Runs when AddComponent&lt;T&gt;() adds a T.
    /// </summary>
    public abstract class AwakeSystem<T> : IObjectSystem
    {
        Type IObjectSystem.Type => typeof(T);

        public abstract void Awake(T self);
    }

    /// <summary>
    /// Runs when AddComponent&lt;T, A, B&gt;(a, b) adds a T.
    /// </summary>
    public abstract class AwakeSystem<T, A, B> : IObjectSystem
    {
        Type IObjectSystem.Type => typeof(T);

        public abstract void Awake(T self, A a, B b);
    }

    /// <summary>
    /// Handles every received message of type Message; an exception from Run is logged.
    /// </summary>
    public abstract class AMHandler<Message> : IMHandler where Message : class
    {
        Type IMHandler.MessageType => typeof(Message);

        void IMHandler.Handle(Session session, object message)
        {
            this.Run(session, (Message)message).LogException();
        }

        protected abstract ETTask Run(Session session, Message message);
    }
}
