using System;
using System.Linq;
using ETHotfix;
using Player;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Hotfix.Tests
{
    /// <summary>
    /// Starts the game as the player does, against an in-process game server stand-in on a free
    /// loopback port, and forgets every global when disposed.
    /// </summary>
    public sealed class GameSession : IDisposable
    {
        public readonly GameServer.Server Server = new GameServer.Server();
        public readonly PlayerHost Player = new PlayerHost();

        public GameSession(string scenario, bool login = true)
        {
            Server.Start(scenario);
            Player.Start(new GameSettings()
            {
                ServerHost = "127.0.0.1",
                ServerPort = Server.Port,
                ListAddress = "http://127.0.0.1:" + Server.HttpPort + "/Product/list",
                OrderAddress = "http://127.0.0.1:" + Server.HttpPort + "/mOrder/UnifiedOrder",
            });
            if (login)
            {
                Player.Wait(1);
            }
        }

        public string Run(params string[] lines)
        {
            return string.Concat(lines.Select(l => Player.Run(l)));
        }

        public string Show(string path = null)
        {
            return Player.Run(path == null ? "show" : "show " + path);
        }

        /// <summary>The JSON of every message of that type the server received.</summary>
        public string[] Received(string type)
        {
            return Server.Received.Where(r => r.Type == type).Select(r => r.Json).ToArray();
        }

        public void Dispose()
        {
            ETHotfix.Game.Close();
            BDFramework.StubReset.Reset();
            UnityEngine.EngineLoop.Reset();
            Lean.Touch.LeanTouch.Reset();
            Server.Stop();
        }
    }
}
