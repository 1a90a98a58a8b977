/*
 * Checks the lobby menu after login on lobby.json. It covers the task, mail and exchange windows
 * and their red-point dots, the two match buttons (HongBao with two players, and JinBi with one
 * player from VIP 3), the coming-soon tip and the customer service contact chosen by VIP level. It
 * also checks the lobby plane, which fires bullets only while the lobby is the current screen. Vip
 * rewrites the scenario's VIP value so one file serves every level.
 */
using BDFramework.DataListener;
using BDFramework.UFlux;
using ETHotfix;
using Xunit;
using static Hotfix.Tests.GameSession;

namespace Hotfix.Tests
{
    public class LobbyTests
    {
        /// <summary>
        /// This path prints only once the battle map screen is up, so it marks having left the
        /// lobby.
        /// </summary>
        private const string Map = "Window_Game/Down/Gold/Num";

        private static GameSession Vip(int vip)
        {
            // Scenario asserts that "VIP": 1 is in the file; a test using the file as is plays at
            // VIP 1.
            return new GameSession(Scenario("lobby.json", "\"VIP\": 1", "\"VIP\": " + vip));
        }

        [Fact]
        public void TaskMailAndExchangeButtonsOpenTheirWindows()
        {
            using var game = new GameSession("lobby.json");
            // The RedPoint key is registered, then exchange_1 turns the exchange dot on. Opening
            // the exchange window later turns it off.
            DataListenerComponent.Instance.CustomDataListenerServer.AddData(Msg.RedPoint);
            DataListenerComponent.Instance.CustomDataListenerServer.SetData(Msg.RedPoint, "exchange_1");
            Assert.True(Shown("Window_LobbyMenu/ExchangeButton/TipsNotice"));

            // Each wait gives the opened window time to appear before show is read.
            game.Run("click Window_LobbyMenu/TaskButton", "wait 0.2");
            Assert.Contains("Window_Task/BtnOnKeyGet [Button]", game.Show());
            game.Run("click Window_LobbyMenu/MailButton", "wait 0.2");
            Assert.Contains("Window_Email/BtnOnKeyRemove [Button]", game.Show());
            game.Run("click Window_LobbyMenu/ExchangeButton", "wait 0.2");
            Assert.Contains("Window_Exchange/Head/btnClose [Button]", game.Show());
            Assert.False(Shown("Window_LobbyMenu/ExchangeButton/TipsNotice"));
        }

        [Fact]
        public void HongBaoAsksForATwoPlayerRoomAndGoesToTheMap()
        {
            using var game = new GameSession("lobby.json");
            game.Run("click Window_LobbyMenu/HongBaoButton", "wait 0.2");

            // HongBao asks for map type 2 with two players, and the client records a total of two
            // players.
            Assert.Contains("\"MapType\":2,\"MaxCount\":2", game.WaitReceived("Actor_StartMapRefresh"));
            Assert.Equal(2, UserComponent.Instance.PlayerTotalCount);
            Assert.Contains(Map, game.Show());
            Assert.DoesNotContain("Window_LobbyMenu", game.Show());
        }

        [Fact]
        public void JinBiAtVipThreeOrMoreAsksForASinglePlayerRoomAndGoesToTheMap()
        {
            using var game = Vip(3);
            game.Run("click Window_LobbyMenu/JinBiButton", "wait 0.2");

            // At VIP 3 JinBi asks for the same map type with room for one player.
            Assert.Contains("\"MapType\":2,\"MaxCount\":1", game.WaitReceived("Actor_StartMapRefresh"));
            Assert.Contains(Map, game.Show());
            Assert.DoesNotContain("Window_LobbyMenu", game.Show());
        }

        [Fact]
        public void JinBiBelowVipThreeOnlyTips()
        {
            using var game = new GameSession("lobby.json");
            // At the scenario's VIP 1, JinBi only shows the VIP3 tip; nothing is sent and the
            // lobby stays.
            game.Run("click Window_LobbyMenu/JinBiButton", "wait 0.5");

            Assert.Contains("Tips: VIP3才可以进入贵宾场哦~", game.Show());
            Assert.Empty(game.Received("Actor_StartMapRefresh"));
            Assert.Contains("Window_LobbyMenu/JinBiButton", game.Show());
        }

        [Fact]
        public void MatchButtonsDoNothingBeforeTheGameHasStarted()
        {
            using var game = Vip(3);
            // The flag is cleared after the constructor, which waits for it to be true. With it
            // false, neither button sends anything nor leaves the lobby.
            UserComponent.Instance.IsGameStart = false;
            game.Run("click Window_LobbyMenu/HongBaoButton", "click Window_LobbyMenu/JinBiButton", "wait 0.5");

            Assert.Empty(game.Received("Actor_StartMapRefresh"));
            Assert.Contains("Window_LobbyMenu/JinBiButton", game.Show());
            Assert.DoesNotContain(Map, game.Show());
        }

        [Fact]
        public void ChuangGuanTipsComingSoon()
        {
            using var game = new GameSession("lobby.json");
            game.Run("click Window_LobbyMenu/ChuangGuanButton", "wait 0.1");

            Assert.Contains("Tips: 敬请期待", game.Show());
        }

        [Fact]
        public void KeFuShowsTheQqContactUpToVipSevenAndTheWeChatOneFromVipEight()
        {
            // Levels 7 and 8 sit on either side of the switch from the QQ contact to the WeChat
            // one. The sessions run one after the other, because each Dispose resets the globals.
            using (var game = Vip(7))
            {
                game.Run("click Window_LobbyMenu/KeFuBtn", "wait 0.1");
                Assert.Contains("QQ：10000001或10000002", game.Show("Window_Popout"));
            }
            using (var game = Vip(8))
            {
                game.Run("click Window_LobbyMenu/KeFuBtn", "wait 0.1");
                Assert.Contains("微信号：10000003", game.Show("Window_Popout"));
            }
        }

        [Fact]
        public void RedPointValuesShowAndHideTheThreeDots()
        {
            using var game = new GameSession("lobby.json");
            var red = DataListenerComponent.Instance.CustomDataListenerServer;
            red.AddData(Msg.RedPoint);
            foreach (string key in new[] { "task", "mail", "exchange" })
            {
                // Turns a key into its button's dot path; "task" gives
                // Window_LobbyMenu/TaskButton/TipsNotice.
                string dot = "Window_LobbyMenu/" + char.ToUpper(key[0]) + key.Substring(1) + "Button/TipsNotice";
                // Each dot is driven off, on and off again, so both directions are checked apart
                // from its state after login.
                red.SetData(Msg.RedPoint, key + "_0");
                Assert.False(Shown(dot));
                red.SetData(Msg.RedPoint, key + "_1");
                Assert.True(Shown(dot));
                red.SetData(Msg.RedPoint, key + "_0");
                Assert.False(Shown(dot));
            }
        }

        [Fact]
        public void LobbyPlaneShootsOnlyWhileTheLobbyIsCurrent()
        {
            using var game = new GameSession("lobby.json");
            // The art holds a plane named after the current skin ("Plane" + SkinId) with its bullet template.
            var plane = UIManager.Inst.UIRoot.Find("Window_LobbyMenu/Plane/Plane" + ETHotfix.Game.Scene.GetComponent<PlayerComponent>().SkinId + "/baseBullet").parent;
            game.Run("wait 1");
            // After a second in the lobby, bullets have been added beside the template.
            Assert.True(plane.childCount > 1);

            // Once HongBao has moved to the map, the fired bullets are gone within two seconds and
            // only the template remains.
            game.Run("click Window_LobbyMenu/HongBaoButton", "wait 2");
            Assert.Equal(1, plane.childCount);
        }
    }
}
