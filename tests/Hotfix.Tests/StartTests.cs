/*
 * Checks the start-up flow of the start.json scenario: tourist login into the lobby, the
 * disconnect notice and re-login, and the bag reply. Each test builds a GameSession, which logs in
 * on construction. The tests then look at the requests the scenario server received, at the shown
 * UI, and at the state held by UserComponent or BagComponent.
 */
using ETHotfix;
using Xunit;

namespace Hotfix.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoginAsTouristShowsTheLobbyWithTheServersUser()
        {
            using var game = new GameSession("start.json");

            Assert.Single(game.Received("Actor_Login"));
            // LoginType 2 is the value the session sends for this tourist login.
            Assert.Contains("\"LoginType\":2", game.Received("Actor_Login")[0]);
            Assert.Contains("Window_LobbyMenu/TaskButton [Button]", game.Show("Window_LobbyMenu"));
            Assert.True(UserComponent.Instance.IsGameStart);
            // These values come from the scenario's login reply, not from local defaults.
            Assert.Equal(10001, UserComponent.Instance.User.UserId);
            Assert.Equal(50000, UserComponent.Instance.User.Gold);
            Assert.Equal("游客10001", UserComponent.Instance.User.NickName);
        }

        [Fact]
        public void ALostConnectionShowsTheNoticeWhoseOkLogsInAgainOnceTheServerIsBack()
        {
            using var game = new GameSession("start.json");
            const string Ok = "click Window_Popout/Message/ON/ONButton";
            // Stopping the scenario server drops the connection, which raises the disconnect
            // popout and sets IsDropOnline.
            game.Server.Stop();
            Assert.True(game.Shows("Window_Popout/Message/Message/MessageText: <color=#C92E14>与服务器断开链接, 请重新登陆</color>"));
            Assert.True(UserComponent.Instance.IsDropOnline);

            // While the server is still down, OK does not reach the lobby and the notice stays up.
            game.Run(Ok, "wait 0.2");
            Assert.False(GameSession.Shown("Window_LobbyMenu"));
            Assert.True(game.Shows("与服务器断开链接"));
            // This restarts the server with the same scenario file and the same ports so the
            // client can reconnect.
            game.Server.Start(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Scenarios", "start.json"), game.Server.Port, game.Server.HttpPort);
            game.Run(Ok);
            // The second OK logs in again, which gives a second Actor_Login request, and the
            // notice is gone.
            Assert.True(game.WaitFor(() => game.Received("Actor_Login").Length == 2));
            Assert.True(game.Shows("Window_LobbyMenu/TaskButton [Button]"));
            Assert.DoesNotContain("与服务器断开链接", game.Show());
        }

        [Fact]
        public void BagReplyGivesEachItemsCount()
        {
            using var game = new GameSession("start.json");
            // The bag request is sent straight through the session, since no window asks for it
            // here.
            SessionComponent.Instance.Session.Send(new Actor_BagInfo());
            game.WaitFor(() => BagComponent.Instance.GetItemNumByItemId(101) != 0);

            Assert.Equal(3, BagComponent.Instance.GetItemNumByItemId(101));
            Assert.Equal(1, BagComponent.Instance.GetItemNumByItemId(102));
            // An item missing from the reply counts as 0.
            Assert.Equal(0, BagComponent.Instance.GetItemNumByItemId(104));
        }
    }
}
