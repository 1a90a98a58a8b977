using System;
using System.Collections.Generic;
using System.Linq;
using BDFramework.UFlux;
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

        /// <param name="scenario">a file in Scenarios/, or the scenario's text</param>
        public GameSession(string scenario, bool login = true)
        {
            string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Scenarios", scenario);
            Server.Start(System.IO.File.Exists(file) ? file : scenario);
            Player.Start(new GameSettings()
            {
                ServerHost = "127.0.0.1",
                ServerPort = Server.Port,
                ListAddress = "http://127.0.0.1:" + Server.HttpPort + "/Product/list",
                OrderAddress = "http://127.0.0.1:" + Server.HttpPort + "/mOrder/UnifiedOrder",
            });
            if (login)
            {
                WaitFor(() => UserComponent.Instance.IsGameStart);
                Player.Wait(0.5f);
            }
        }

        /// <summary>Runs frames until the condition holds, for ten seconds of real time at most.</summary>
        public bool WaitFor(Func<bool> condition)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.ElapsedMilliseconds > 10000)
                {
                    return false;
                }
                Player.Wait(PlayerHost.FrameTime);
            }
            return true;
        }

        /// <summary>Runs frames until the server has received a message of that type; its JSON.</summary>
        public string WaitReceived(string type)
        {
            WaitFor(() => Received(type).Length > 0);
            return Received(type).LastOrDefault() ?? "";
        }

        public string Run(params string[] lines)
        {
            return string.Concat(lines.Select(l => Player.Run(l)));
        }

        public string Show(string path = null)
        {
            return Player.Run(path == null ? "show" : "show " + path);
        }

        /// <summary>Runs frames until show prints the text (a reply or push has arrived).</summary>
        public bool Shows(string text)
        {
            return WaitFor(() => Show().Contains(text));
        }

        /// <summary>Whether a person sees the object at PATH (images show no text, so show does not print them).</summary>
        public static bool Shown(string path)
        {
            return UIManager.Inst.UIRoot.Find(path).gameObject.activeInHierarchy;
        }

        /// <summary>The planes on the Map screen, by object id.</summary>
        public static Dictionary<string, Plane> Planes => ETHotfix.Game.Scene.GetComponent<PlaneComponent>().PlaneETDic;

        /// <summary>The text of a scenario in Scenarios/ with one value changed (e.g. the user's VIP level).</summary>
        public static string Scenario(string file, string value, string replacement)
        {
            string text = System.IO.File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "Scenarios", file));
            Assert.Contains(value, text);
            return text.Replace(value, replacement);
        }

        /// <summary>What the player prints while these commands run (a window missing from the game is logged).</summary>
        public string Printed(params string[] lines)
        {
            return Printed(() => Run(lines));
        }

        /// <summary>What is printed while the action runs.</summary>
        public static string Printed(Action action)
        {
            System.IO.TextWriter console = Console.Out;
            var printed = new System.IO.StringWriter();
            Console.SetOut(printed);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return printed.ToString();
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
