// Stand-in for the game server: pushes and replies the messages a scenario lists, records what it receives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// Listens on 127.0.0.1: TCP with the session framing (4-byte LE length, 2-byte LE opcode, protobuf body) and
    /// HTTP answering the scenario's catalogue. Scenario (JSON):
    /// { "onConnect": [ {"type": T, "data": {...}} ], "replies": { "ReceivedType": [ {"type": T, "data": {...}} ] }, "catalogue": any }
    /// </summary>
    public sealed class Server
    {
        private readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        private readonly Dictionary<ushort, Type> typesByOpcode = new Dictionary<ushort, Type>();
        private readonly List<(string Type, string Json)> received = new List<(string Type, string Json)>();
        private readonly List<NetworkStream> clients = new List<NetworkStream>();
        private JsonDocument scenario;
        private byte[] catalogue;
        private TcpListener listener;
        private TcpListener httpListener;

        public int Port { get; private set; }

        public int HttpPort { get; private set; }

        /// <summary>
        /// A copy of every message received so far, in order: (type name, JSON of its public properties); an HTTP request as ("http", request line and body).
        /// </summary>
        public IReadOnlyList<(string Type, string Json)> Received
        {
            get
            {
                lock (this.received)
                {
                    return this.received.ToArray();
                }
            }
        }

        /// <summary>
        /// Starts listening. scenario is a file path or the JSON text itself; port 0 takes a free port.
        /// </summary>
        public void Start(string scenario, int port = 0, int httpPort = 0)
        {
            foreach (Type type in Assembly.Load("Hotfix").GetTypes())
            {
                ETModel.MessageAttribute attribute = type.GetCustomAttribute<ETModel.MessageAttribute>(false);
                if (attribute != null && this.typesByOpcode.TryAdd(attribute.Opcode, type))
                {
                    this.types[type.Name] = type;
                }
            }
            string text = string.IsNullOrWhiteSpace(scenario) ? "{}" : scenario.TrimStart().StartsWith("{") ? scenario : File.ReadAllText(scenario);
            this.scenario = JsonDocument.Parse(text, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
            this.catalogue = Encoding.UTF8.GetBytes(this.Section("catalogue")?.GetRawText() ?? "{}");
            // Builds every listed message once so that a mistake in the scenario shows here.
            foreach (JsonElement entry in this.Entries(this.Section("onConnect")))
            {
                this.Build(entry);
            }
            JsonElement? replies = this.Section("replies");
            foreach (JsonProperty reply in replies == null ? Array.Empty<JsonProperty>() : (IEnumerable<JsonProperty>)replies.Value.EnumerateObject())
            {
                if (!this.types.ContainsKey(reply.Name))
                {
                    throw new ArgumentException($"replies: no message type {reply.Name}");
                }
                foreach (JsonElement entry in this.Entries(reply.Value))
                {
                    this.Build(entry);
                }
            }
            this.listener = new TcpListener(IPAddress.Loopback, port);
            this.listener.Start();
            this.Port = ((IPEndPoint)this.listener.LocalEndpoint).Port;
            this.httpListener = new TcpListener(IPAddress.Loopback, httpPort);
            this.httpListener.Start();
            this.HttpPort = ((IPEndPoint)this.httpListener.LocalEndpoint).Port;
            Run(this.AcceptLoop);
            Run(this.HttpLoop);
        }

        /// <summary>
        /// Sends a message of that type, fields from the JSON object, to every connected client.
        /// With no client connected yet, waits up to 5 seconds for one.
        /// </summary>
        public void Push(string typeName, string json)
        {
            using JsonDocument data = JsonDocument.Parse(string.IsNullOrWhiteSpace(json) ? "{}" : json);
            Google.Protobuf.IMessage message = this.Build(typeName, data.RootElement);
            lock (this.clients)
            {
                DateTime until = DateTime.UtcNow.AddSeconds(5);
                while (this.clients.Count == 0 && DateTime.UtcNow < until)
                {
                    Monitor.Wait(this.clients, until - DateTime.UtcNow);
                }
                if (this.clients.Count == 0)
                {
                    Console.WriteLine($"push {typeName}: no client connected");
                }
                foreach (NetworkStream client in this.clients.ToArray())
                {
                    Send(client, message);
                }
            }
        }

        public void Stop()
        {
            this.listener?.Stop();
            this.httpListener?.Stop();
            lock (this.clients)
            {
                foreach (NetworkStream client in this.clients)
                {
                    client.Socket.Close();
                }
                this.clients.Clear();
            }
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client = this.listener.AcceptTcpClient();
                client.NoDelay = true;
                NetworkStream stream = client.GetStream();
                lock (this.clients)
                {
                    this.clients.Add(stream);
                    foreach (JsonElement entry in this.Entries(this.Section("onConnect")))
                    {
                        Send(stream, this.Build(entry));
                    }
                    Monitor.PulseAll(this.clients);
                }
                Run(() => this.ReadLoop(stream));
            }
        }

        private void ReadLoop(NetworkStream stream)
        {
            try
            {
                while (true)
                {
                    (ushort opcode, byte[] body) = ETHotfix.Session.ReadFrame(stream);
                    if (!this.typesByOpcode.TryGetValue(opcode, out Type type))
                    {
                        Console.WriteLine($"recv unknown opcode {opcode}");
                        continue;
                    }
                    var message = (Google.Protobuf.IMessage)Activator.CreateInstance(type);
                    message.MergeFrom(new Google.Protobuf.CodedInputStream(body));
                    string json = MessageJson.ToJson(message);
                    Console.WriteLine($"recv {type.Name} {json}");
                    JsonElement? replies = this.Section("replies");
                    if (replies != null && replies.Value.TryGetProperty(type.Name, out JsonElement list))
                    {
                        lock (this.clients)
                        {
                            foreach (JsonElement entry in this.Entries(list))
                            {
                                Send(stream, this.Build(entry));
                            }
                        }
                    }
                    // Recorded once answered, so that a push after Received sees it goes out after the replies.
                    lock (this.received)
                    {
                        this.received.Add((type.Name, json));
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException)
            {
            }
            catch (Exception e)
            {
                Console.WriteLine($"error: {e.Message}; closing the client");
            }
            lock (this.clients)
            {
                this.clients.Remove(stream);
            }
            stream.Socket.Close();
        }

        /// <summary>
        /// Answers every HTTP request with the catalogue JSON.
        /// </summary>
        private void HttpLoop()
        {
            while (true)
            {
                using TcpClient client = this.httpListener.AcceptTcpClient();
                try
                {
                    NetworkStream stream = client.GetStream();
                    string head = ReadHead(stream);
                    int length = 0;
                    foreach (string line in head.Split("\r\n"))
                    {
                        if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        {
                            length = int.Parse(line.Substring(15).Trim());
                        }
                    }
                    byte[] body = new byte[length];
                    stream.ReadExactly(body, 0, length);
                    string request = head.Split("\r\n")[0] + " " + Encoding.UTF8.GetString(body);
                    lock (this.received)
                    {
                        this.received.Add(("http", request));
                    }
                    Console.WriteLine($"http {request}");
                    byte[] answer = Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: {this.catalogue.Length}\r\nConnection: close\r\n\r\n");
                    stream.Write(answer, 0, answer.Length);
                    stream.Write(this.catalogue, 0, this.catalogue.Length);
                }
                catch (Exception e)
                {
                    Console.WriteLine($"http error: {e.Message}");
                }
            }
        }

        private static string ReadHead(NetworkStream stream)
        {
            StringBuilder head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                int b = stream.ReadByte();
                if (b < 0)
                {
                    throw new IOException("connection closed in the request head");
                }
                head.Append((char)b);
            }
            return head.ToString();
        }

        private static void Send(NetworkStream stream, Google.Protobuf.IMessage message)
        {
            byte[] frame = ETHotfix.Session.Frame(message);
            try
            {
                stream.Write(frame, 0, frame.Length);
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
            }
        }

        private Google.Protobuf.IMessage Build(JsonElement entry)
        {
            return this.Build(entry.GetProperty("type").GetString(), entry.TryGetProperty("data", out JsonElement data) ? data : default);
        }

        private Google.Protobuf.IMessage Build(string typeName, JsonElement data)
        {
            if (!this.types.TryGetValue(typeName, out Type type))
            {
                throw new ArgumentException($"no message type {typeName} with an [ETModel.Message] opcode");
            }
            var message = (Google.Protobuf.IMessage)Activator.CreateInstance(type);
            if (data.ValueKind != JsonValueKind.Undefined)
            {
                MessageJson.Fill(message, data);
            }
            return message;
        }

        private JsonElement? Section(string name)
        {
            return this.scenario.RootElement.TryGetProperty(name, out JsonElement section) ? section : null;
        }

        private IEnumerable<JsonElement> Entries(JsonElement? list)
        {
            return list == null ? Array.Empty<JsonElement>() : list.Value.EnumerateArray();
        }

        private static void Run(Action loop)
        {
            new Thread(() =>
            {
                try
                {
                    loop();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                }
            }) { IsBackground = true }.Start();
        }
    }
}
