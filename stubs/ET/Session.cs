// Stand-in for the ET framework's network session (ETHotfix.Session) over plain TCP.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace ETHotfix
{
    /// <summary>
    /// A TCP connection to the game server. Frame, both directions: 4-byte little-endian length of what follows,
    /// 2-byte little-endian opcode ([ETModel.Message] of the type), protobuf body. A background thread reads
    /// frames into the event system's queue; Game.EventSystem.Update dispatches them.
    /// </summary>
    public sealed class Session : IDisposable
    {
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly EventSystem eventSystem;
        private volatile bool isDisposed;

        private Session(TcpClient client, EventSystem eventSystem)
        {
            this.client = client;
            this.stream = client.GetStream();
            this.eventSystem = eventSystem;
        }

        public bool IsDisposed
        {
            get { return this.isDisposed; }
        }

        /// <summary>
        /// Connects now; throws a SocketException when nothing listens there.
        /// </summary>
        public static Session Connect(string host, int port)
        {
            TcpClient client = new TcpClient();
            client.NoDelay = true;
            client.Connect(host, port);
            Session session = new Session(client, Game.EventSystem);
            session.eventSystem.Opened(session);
            new Thread(session.ReadLoop) { IsBackground = true, Name = "Session reader" }.Start();
            return session;
        }

        public void Send(IMessage message)
        {
            if (this.isDisposed)
            {
                Log.Error($"send {message.GetType().Name} on a closed session");
                return;
            }
            ETModel.MessageAttribute attribute = message.GetType().GetCustomAttribute<ETModel.MessageAttribute>(false);
            if (attribute == null)
            {
                throw new InvalidOperationException($"{message.GetType().Name} has no [ETModel.Message] opcode");
            }
            int size = message.CalculateSize();
            byte[] frame = new byte[6 + size];
            BinaryPrimitives.WriteInt32LittleEndian(frame, 2 + size);
            BinaryPrimitives.WriteUInt16LittleEndian(frame.AsSpan(4), attribute.Opcode);
            message.WriteTo(new Google.Protobuf.CodedOutputStream(frame, 6, size));
            try
            {
                lock (this.stream)
                {
                    this.stream.Write(frame, 0, frame.Length);
                }
            }
            catch (IOException e)
            {
                Log.Error($"send {message.GetType().Name}: {e.Message}");
                this.Dispose();
            }
        }

        public void Dispose()
        {
            if (this.isDisposed)
            {
                return;
            }
            this.isDisposed = true;
            this.client.Close();
        }

        private void ReadLoop()
        {
            byte[] header = new byte[4];
            try
            {
                while (!this.isDisposed)
                {
                    this.stream.ReadExactly(header, 0, 4);
                    int length = BinaryPrimitives.ReadInt32LittleEndian(header);
                    if (length < 2)
                    {
                        throw new IOException($"bad frame length {length}");
                    }
                    byte[] frame = new byte[length];
                    this.stream.ReadExactly(frame, 0, length);
                    this.eventSystem.Receive(this, BinaryPrimitives.ReadUInt16LittleEndian(frame), frame[2..]);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException)
            {
                if (!this.isDisposed)
                {
                    Log.Warning($"session closed: {(e is EndOfStreamException ? "the server closed the connection" : e.Message)}");
                    this.Dispose();
                }
            }
        }
    }
}
