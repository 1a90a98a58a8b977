using System.Diagnostics;
using System.Linq;
using BDFramework.DataListener;
using ETHotfix;
using Xunit;

namespace Hotfix.Tests
{
    public class MessageDispatchTests
    {
        [Fact]
        public void PushedUseItemReachesTheListenerOnItsMsgKey()
        {
            var server = new GameServer.Server();
            try
            {
                server.Start("{}");
                ETHotfix.Game.EventSystem.Add(typeof(DataListenerComponent).Assembly);
                ETHotfix.Game.Scene.AddComponent<DataListenerComponent>();
                Actor_UseItem received = null;
                DataListenerComponent.Instance.ProtoDataListenerServer.AddListener<Actor_UseItem>(Msg.UseItem, p => received = p);
                Session session = Session.Connect("127.0.0.1", server.Port);

                // The server answers only clients it has accepted: wait until it has read the request.
                session.Send(new Actor_UseItem { ItemId = 101, Num = 1 });
                var clock = Stopwatch.StartNew();
                while (!server.Received.Any(r => r.Type == "Actor_UseItem") && clock.ElapsedMilliseconds < 5000)
                {
                    System.Threading.Thread.Sleep(10);
                }
                server.Push("Actor_UseItem", "{\"ItemId\": 101, \"Num\": 1, \"Value\": 30, \"Message\": \"ok\"}");
                while (received == null && clock.ElapsedMilliseconds < 10000)
                {
                    ETHotfix.Game.EventSystem.Update();
                    System.Threading.Thread.Sleep(10);
                }

                Assert.NotNull(received);
                Assert.Equal(101, received.ItemId);
                Assert.Equal(1, received.Num);
                Assert.Equal(30L, received.Value);
                Assert.Equal("ok", received.Message);
            }
            finally
            {
                ETHotfix.Game.Close();
                BDFramework.StubReset.Reset();
                UnityEngine.EngineLoop.Reset();
                server.Stop();
            }
        }
    }
}
