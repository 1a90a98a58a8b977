// Stand-in for the game server: the command line around GameServer.Server.
using System;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// dotnet run --project stubs/GameServer -- --scenario FILE [--port N] [--http-port N]
    /// Standard input: `push TYPE {json}` sends a message to every client; `quit` stops.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string scenario = null;
            int port = 10002;
            int httpPort = 10003;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--scenario":
                        scenario = args[i + 1];
                        break;
                    case "--port":
                        port = int.Parse(args[i + 1]);
                        break;
                    case "--http-port":
                        httpPort = int.Parse(args[i + 1]);
                        break;
                    default:
                        Console.Error.WriteLine($"unknown option {args[i]}");
                        return 2;
                }
            }
            if (scenario == null || args.Length % 2 != 0)
            {
                Console.Error.WriteLine("usage: GameServer --scenario FILE [--port N] [--http-port N]");
                return 2;
            }
            Server server = new Server();
            server.Start(scenario, port, httpPort);
            Console.WriteLine($"listening on 127.0.0.1:{server.Port}, http on 127.0.0.1:{server.HttpPort}");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                {
                    continue;
                }
                if (parts[0] == "quit")
                {
                    server.Stop();
                    return 0;
                }
                if (parts[0] != "push" || parts.Length < 2)
                {
                    Console.WriteLine("commands: push TYPE {json} | quit");
                    continue;
                }
                try
                {
                    server.Push(parts[1], parts.Length > 2 ? parts[2] : "{}");
                }
                catch (Exception e)
                {
                    Console.WriteLine($"push: {e.Message}");
                }
            }
            // Standard input closed (e.g. started in the background): keep serving until killed.
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
