// Stand-in for the ET framework's hotfix Game root and event system (ETHotfix.Game, EventSystem).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace ETHotfix
{
    public static class Game
    {
        private static Scene scene;
        private static EventSystem eventSystem;

        public static Scene Scene
        {
            get { return scene ??= new Scene(); }
        }

        public static EventSystem EventSystem
        {
            get { return eventSystem ??= new EventSystem(); }
        }

        /// <summary>
        /// Disposes the scene (ETModel's too) and every open session, and forgets every registration,
        /// so that a test can start anew.
        /// </summary>
        public static void Close()
        {
            EventSystem closing = eventSystem;
            eventSystem = null;
            closing?.CloseSessions();
            scene?.Dispose();
            scene = null;
            ETModel.Game.Close();
        }
    }

    /// <summary>
    /// Registry of the [ObjectSystem] awake systems, [MessageHandler] handlers and [ETModel.Message] opcodes of the
    /// assemblies added, and the queue of received messages that Update dispatches on the caller's thread.
    /// </summary>
    public sealed class EventSystem
    {
        private readonly HashSet<Assembly> assemblies = new HashSet<Assembly>();
        private readonly Dictionary<Type, List<object>> awakeSystems = new Dictionary<Type, List<object>>();
        private readonly Dictionary<Type, List<IMHandler>> handlers = new Dictionary<Type, List<IMHandler>>();
        private readonly Dictionary<ushort, Type> opcodeTypes = new Dictionary<ushort, Type>();
        private readonly ConcurrentQueue<(Session Session, ushort Opcode, byte[] Body)> received = new ConcurrentQueue<(Session, ushort, byte[])>();
        private readonly List<Session> sessions = new List<Session>();

        public void Add(Assembly assembly)
        {
            if (!this.assemblies.Add(assembly))
            {
                return;
            }
            foreach (Type type in assembly.GetTypes())
            {
                ETModel.MessageAttribute message = type.GetCustomAttribute<ETModel.MessageAttribute>(false);
                if (message != null && !this.opcodeTypes.TryAdd(message.Opcode, type))
                {
                    Log.Error($"opcode {message.Opcode} of {type.Name} is already {this.opcodeTypes[message.Opcode].Name}");
                }
                if (type.IsAbstract)
                {
                    continue;
                }
                if (type.IsDefined(typeof(ObjectSystemAttribute), false) && Activator.CreateInstance(type) is IObjectSystem system)
                {
                    Register(this.awakeSystems, system.Type, (object)system);
                }
                if (type.IsDefined(typeof(MessageHandlerAttribute), false) && Activator.CreateInstance(type) is IMHandler handler)
                {
                    Register(this.handlers, handler.MessageType, handler);
                }
            }
        }

        /// <summary>
        /// Dispatches every message received since the last call to the handlers of its type, and raises Closed of each lost session.
        /// </summary>
        public void Update()
        {
            while (this.received.TryDequeue(out var item))
            {
                if (item.Body == null)
                {
                    item.Session.RaiseClosed();
                    continue;
                }
                if (item.Session.IsDisposed)
                {
                    continue;
                }
                if (!this.opcodeTypes.TryGetValue(item.Opcode, out Type type))
                {
                    Log.Warning($"received unknown opcode {item.Opcode}");
                    continue;
                }
                if (!this.handlers.TryGetValue(type, out List<IMHandler> list))
                {
                    Log.Warning($"no handler for {type.Name}");
                    continue;
                }
                try
                {
                    var message = (Google.Protobuf.IMessage)Activator.CreateInstance(type);
                    message.MergeFrom(new Google.Protobuf.CodedInputStream(item.Body));
                    foreach (IMHandler handler in list)
                    {
                        handler.Handle(item.Session, message);
                    }
                }
                catch (Exception e)
                {
                    Log.Error($"{type.Name}: {e}");
                }
            }
        }

        internal IEnumerable<object> AwakeSystems(Type type)
        {
            return this.awakeSystems.TryGetValue(type, out List<object> list) ? list : Array.Empty<object>();
        }

        // A null body tells that the session was lost.
        internal void Receive(Session session, ushort opcode, byte[] body)
        {
            this.received.Enqueue((session, opcode, body));
        }

        internal void Opened(Session session)
        {
            lock (this.sessions)
            {
                this.sessions.Add(session);
            }
        }

        internal void CloseSessions()
        {
            lock (this.sessions)
            {
                foreach (Session session in this.sessions)
                {
                    session.Dispose();
                }
                this.sessions.Clear();
            }
        }

        private static void Register<T>(Dictionary<Type, List<T>> map, Type key, T value)
        {
            if (!map.TryGetValue(key, out List<T> list))
            {
                list = new List<T>();
                map.Add(key, list);
            }
            list.Add(value);
        }
    }
}
