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
        private int isLost;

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
        /// Raised on the game's frame (Game.EventSystem.Update) when the connection is lost, not when its owner disposes it.
        /// </summary>
        public event Action Closed;

        /// <summary>
        /// Connects now; throws a SocketException when nothing listens there.
        /// </summary>
        public static Session Connect(string host, int port)
        {
            TcpClient client = new TcpClient();
            client.NoDelay = true;
            try
            {
                client.Connect(host, port);
            }
            catch
            {
                client.Dispose();
                throw;
            }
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
            byte[] frame = Frame(message);
            try
            {
                lock (this.stream)
                {
                    this.stream.Write(frame, 0, frame.Length);
                }
            }
            // ObjectDisposedException: the reader thread closed the session after the check above.
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
                this.Lose($"send {message.GetType().Name}: {e.Message}");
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

        /// <summary>
        /// The frame of a message. The game server stand-in frames its messages with it too.
        /// </summary>
        public static byte[] Frame(Google.Protobuf.IMessage message)
        {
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
            return frame;
        }

        /// <summary>
        /// Reads one frame: its opcode and protobuf body. The game server stand-in reads its frames with it too.
        /// </summary>
        public static (ushort Opcode, byte[] Body) ReadFrame(Stream stream)
        {
            byte[] header = new byte[4];
            stream.ReadExactly(header, 0, 4);
            int length = BinaryPrimitives.ReadInt32LittleEndian(header);
            if (length < 2)
            {
                throw new IOException($"bad frame length {length}");
            }
            byte[] frame = new byte[length];
            stream.ReadExactly(frame, 0, length);
            return (BinaryPrimitives.ReadUInt16LittleEndian(frame), frame[2..]);
        }

        private void ReadLoop()
        {
            try
            {
                while (!this.isDisposed)
                {
                    (ushort opcode, byte[] body) = ReadFrame(this.stream);
                    this.eventSystem.Receive(this, opcode, body);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException)
            {
                this.Lose(e is EndOfStreamException ? "the server closed the connection" : e.Message);
            }
        }

        // Closes the session and queues its Closed event for the game's frame; once only, and not after Dispose.
        private void Lose(string reason)
        {
            if (this.isDisposed || Interlocked.Exchange(ref this.isLost, 1) == 1)
            {
                return;
            }
            Log.Warning($"session closed: {reason}");
            this.Dispose();
            this.eventSystem.Receive(this, 0, null);
        }

        internal void RaiseClosed()
        {
            this.Closed?.Invoke();
        }
    }
}
