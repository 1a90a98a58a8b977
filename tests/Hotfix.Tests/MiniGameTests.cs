/*
 * Drives the mini-games reached from the battle screen. OpenMoreGames rewrites the VIP level in
 * minigame.json, logs in, enters the HongBao map and opens the games list. Game1 there is RichGame
 * and Game2 is the space war. RichGame rounds are started by clicks and answered by the server.
 * Space war phases, results, records and seats change through Actor_SpaceWarStateChange and
 * related pushes. Those pushes show State 2 as dealing, State 3 as settlement and State 0 as a
 * rest, each with its own tip.
 */
using BDFramework.UFlux;
using Xunit;
using static Hotfix.Tests.GameSession;

namespace Hotfix.Tests
{
    /// <summary>
    /// The mini-games reached from the battle screen's Down/MoreMiniGame: the list, 翻翻乐 (RichGame)
    /// and the space war.
    /// </summary>
    public class MiniGameTests
    {
        /// <summary>
        /// The games list's content; Game1 and Game2 are its entries.
        /// </summary>
        private const string More = "Window_MoreGame/ScrollView/Viewport/Content/";
        private const string Rich = "Window_RichGame/";
        private const string War = "Window_SpaceWar/";

        /// <summary>Logs in with that VIP level, enters the battle screen and opens the games list.</summary>
        private static GameSession OpenMoreGames(int vip = 5)
        {
            var game = new GameSession(Scenario("minigame.json", "\"VIP\": 5", "\"VIP\": " + vip));
            // The two-second wait lets the map load before its MoreMiniGame button is clicked.
            game.Run("click Window_LobbyMenu/HongBaoButton", "wait 2", "click Window_Game/Down/MoreMiniGame", "wait 0.5");
            return game;
        }

        /// <summary>Opens the space war in its betting phase and bets the first gold chip on hand 2 (the server books 2000).</summary>
        private static GameSession OpenSpaceWarAndBet()
        {
            var game = OpenMoreGames();
            // The bet is placed only once the betting tip shows, and the helper returns only after
            // the server's booked amount is shown.
            game.Run("click " + More + "Game2/BtnGameStart");
            Assert.True(game.Shows("Tips: 下注阶段"));
            game.Run("click " + War + "ActionPanel/2/BetBtn");
            Assert.True(game.Shows(War + "ActionPanel/2/SelfBet/Gold/Text: 2000"));
            return game;
        }

        /// <summary>A settlement's hands: the banker's 拼三, then 拼一, 拼十, 散牌 and 拼五.</summary>
        private const string Hands = "\"SpaceWardData\":["
            + "{\"Postion\":0,\"Cards\":[101,102,103,104,105],\"Type\":3},{\"Postion\":1,\"Cards\":[201,202,203,204,205],\"Type\":1},"
            + "{\"Postion\":2,\"Cards\":[301,302,303,304,305],\"Type\":10},{\"Postion\":3,\"Cards\":[401,402,403,404,405],\"Type\":0},"
            + "{\"Postion\":4,\"Cards\":[106,107,108,109,110],\"Type\":5}]";

        /// <summary>
        /// Active reads activeSelf, so it gives an object's own flag even while a parent is hidden.
        /// Shown reads whether it is visible in the hierarchy.
        /// </summary>
        private static bool Active(string path)
        {
            return UIManager.Inst.UIRoot.Find(path).gameObject.activeSelf;
        }

        [Fact]
        public void MoreMiniGameListsBothGamesAtVip5()
        {
            using var game = OpenMoreGames();

            // At VIP 5 both games are offered.
            Assert.Contains(More + "Game1/BtnGameStart [Button]", game.Show("Window_MoreGame"));
            Assert.Contains(More + "Game2/BtnGameStart [Button]", game.Show("Window_MoreGame"));
        }

        [Fact]
        public void GamesBelowTheirVipLevelAreNotOffered()
        {
            using (var game = OpenMoreGames(1))
            {
                // At VIP 1 the battle screen has no MoreMiniGame button, so clicking it opens
                // nothing and the list prints empty.
                Assert.DoesNotContain("MoreMiniGame", game.Show("Window_Game/Down"));
                Assert.Equal("", game.Show("Window_MoreGame"));
            }
            using (var game = OpenMoreGames(3))
            {
                // At VIP 3 only RichGame is offered. Starting it asks the server for its data and
                // closes the list.
                Assert.Contains(More + "Game1/BtnGameStart [Button]", game.Show("Window_MoreGame"));
                Assert.DoesNotContain("Game2", game.Show("Window_MoreGame"));
                game.Run("click " + More + "Game1/BtnGameStart");
                Assert.NotEmpty(game.WaitReceived("Actor_RichGameDataGet"));
                Assert.Equal("", game.Show("Window_MoreGame"));
            }
        }

        [Fact]
        public void RichGameRoundBetsLocksRedrawsAndShowsTheWin()
        {
            using var game = OpenMoreGames();
            // Auto attack is switched on before RichGame opens, and the Open child being inactive
            // afterwards shows that opening the game turned it off.
            game.Run("click Window_Game/MidRight/AutoAttackBtn", "click " + More + "Game1/BtnGameStart");
            // The cloned message line under GlobalMessage shows that the broadcast has arrived.
            Assert.True(game.Shows("GlobalMessage/Bg/Text(Clone): "));

            Assert.False(Active("Window_Game/MidRight/AutoAttackBtn/Open"));
            string shown = game.Show(Rich + "GlobalMessage");
            // Only the win broadcast is shown there; the ordinary message is not.
            Assert.Contains("某人在翻翻乐中获得5万金币", shown);
            Assert.DoesNotContain("普通消息", shown);

            // Chip 2 costs 2万 per hand and AddBtn sets 10 hands, so the total reads 2万 × 10 = 20万.
            game.Run("click " + Rich + "SelectPanel/Gold/2", "click " + Rich + "Down/AddBtn");
            shown = game.Show(Rich + "SelectPanel/Info");
            Assert.Contains("Cost/Value: 2万", shown);
            Assert.Contains("Count/Value: 10 手", shown);
            Assert.Contains("TotalCost/Value: 20万", shown);

            // ReduceBtn brings the count back to one hand. With chip 1 the start request carries
            // coin type 1, 1000 coins and one hand.
            game.Run("click " + Rich + "Down/ReduceBtn", "click " + Rich + "SelectPanel/Gold/1", "click " + Rich + "ActionPanel/StartBtn");
            Assert.Contains("\"SelectCoinType\":1,\"SelectCoinNum\":1000,\"SelectHandNum\":1", game.WaitReceived("Actor_RichGameStart"));
            // GetRewardBtn appears once the round has started, and the first card of the player's
            // hand becomes clickable.
            Assert.True(game.Shows(Rich + "ActionPanel/GetRewardBtn [Button]"));
            Assert.Contains(Rich + "ActionPanel/SelfCardPanel/1 [Button]", game.Show(Rich + "ActionPanel"));

            // A card takes clicks once it has turned face up.
            game.Run("wait 0.5", "click " + Rich + "ActionPanel/SelfCardPanel/1");
            // Locking card 1 sends its card id 101.
            Assert.Contains("\"LockedCard\":101", game.WaitReceived("Actor_RichGameLockCard"));
            // ChangeBtn redraws the unlocked cards. The reply shows a 3000 gold win, the card type
            // 【3】 in the tips, and the CardType marker.
            game.Run("click " + Rich + "ActionPanel/ChangeBtn");
            Assert.NotEmpty(game.WaitReceived("Actor_RichGameReGetCard"));
            Assert.True(game.Shows("ItemGet: 获得 金币x3000"));
            Assert.Contains("【3】", game.Show(Rich + "ActionPanel/SelfCardPanel/Tips"));
            Assert.Contains("3000金币", game.Show(Rich + "ActionPanel/SelfCardPanel/Tips"));
            Assert.True(Active(Rich + "ActionPanel/SelfCardPanel/CardType"));

            // A second round is started with two clicks, and its reward is then claimed.
            game.Run("click " + Rich + "ActionPanel/StartBtn", "click " + Rich + "ActionPanel/StartBtn");
            Assert.True(game.Shows(Rich + "ActionPanel/GetRewardBtn [Button]"));
            game.Run("click " + Rich + "ActionPanel/GetRewardBtn");
            // Waits until the server holds two reward requests from this test in total.
            Assert.True(game.WaitFor(() => game.Received("Actor_RichGameGetReward").Length == 2));
        }

        [Fact]
        public void RichGameRefusesAShortBetAChangeMidRoundAndAsksBeforeClosing()
        {
            using var game = OpenMoreGames();
            game.Run("click " + More + "Game1/BtnGameStart");
            // Chip 3 is 10万, more gold than the player has here, so Start gives a tip and sends no
            // start request.
            Assert.True(game.Shows(Rich + "SelectPanel/Gold/3/Text: 10万"));
            game.Run("click " + Rich + "SelectPanel/Gold/3", "click " + Rich + "ActionPanel/StartBtn");
            Assert.Contains("Tips: 金币不足哦！", game.Show());
            Assert.Empty(game.Received("Actor_RichGameStart"));

            game.Run("click " + Rich + "SelectPanel/Gold/1", "click " + Rich + "ActionPanel/StartBtn");
            Assert.True(game.Shows(Rich + "ActionPanel/GetRewardBtn [Button]"));
            // Changing the chip while a round is running is refused with a tip.
            game.Run("click " + Rich + "SelectPanel/Gold/2");
            Assert.Contains("Tips: 请先完成当前游戏再切换哦", game.Show());

            // Closing mid-round asks first, and ON closes the window so it prints nothing.
            game.Run("click " + Rich + "CloseBtn");
            Assert.Contains("当前游戏尚未结算", game.Show("Window_Popout"));
            game.Run("click Window_Popout/Popout/ON/ONButton");
            Assert.Equal("", game.Show("Window_RichGame"));
        }

        [Fact]
        public void SpaceWarShowsTheTableTakesBetsAndASeatAndLeaves()
        {
            using var game = OpenMoreGames();
            game.Run("click " + More + "Game2/BtnGameStart");
            // Entering sends Actor_EnterSpaceWar. The history then holds one record: Result (2) is
            // hidden, and in Result (1) hand 2 lost while hand 1 did not.
            game.WaitReceived("Actor_EnterSpaceWar");
            Assert.True(game.WaitFor(() => !Active(War + "HistoryResult/List/Result (2)")));
            Assert.True(Active(War + "HistoryResult/List/Result (1)/2/Lose") && !Active(War + "HistoryResult/List/Result (1)/1/Lose"));
            string shown = game.Show();
            Assert.Contains("Tips: 下注阶段", shown);
            Assert.Contains(War + "HeadInfo/nickName: 游客10001", shown);
            Assert.Contains(War + "OnlineCount/Text: 在线7人", shown);
            Assert.Contains(War + "SeatList/Seat1/Info/nickName: 甲", shown);

            // Chip 2 on hand 2 bets 2000 gold, and the booked amount is shown under SelfBet.
            game.Run("click " + War + "SelectPanel/Gold/2", "click " + War + "ActionPanel/2/BetBtn");
            Assert.Contains("\"SelectPos\":2,\"BetGold\":2000,\"BetRedDiamond\":0", game.WaitReceived("Actor_SpaceWarBetAction"));
            Assert.True(game.Shows(War + "ActionPanel/2/SelfBet/Gold/Text: 2000"));
            // With the red diamond toggle on, the next bet on hand 3 is sent as 1000 red diamonds
            // and no gold.
            game.Run("toggle " + War + "SelectPanel/RedDiamondToggle on", "click " + War + "ActionPanel/3/BetBtn");
            Assert.True(game.WaitFor(() => game.Received("Actor_SpaceWarBetAction").Length == 2));
            Assert.Contains("\"SelectPos\":3,\"BetGold\":0,\"BetRedDiamond\":1000", game.Received("Actor_SpaceWarBetAction")[1]);

            // Seats are numbered from 1 and positions from 0, so Seat3 asks for position 2.
            game.Run("click " + War + "SeatList/Seat3/SeatBtn");
            Assert.Contains("\"SelectPos\":2", game.WaitReceived("Actor_SpaceWarSelectStand"));
            // Closing sends the leave message and removes the window.
            game.Run("click " + War + "CloseBtn");
            Assert.NotEmpty(game.WaitReceived("Actor_LeaveSpaceWar"));
            Assert.Equal("", game.Show("Window_SpaceWar"));
        }

        [Fact]
        public void SpaceWarPushesShowThePhasesResultsRecordsAndStand()
        {
            using var game = OpenSpaceWarAndBet();

            // The deal push shows its tip. The settlement push carries the five hands and
            // MyFinalGold 4000.
            game.Server.Push("Actor_SpaceWarStateChange", "{\"State\":2,\"WaitTime\":5000}");
            Assert.True(game.Shows("Tips: 发牌阶段"));
            game.Server.Push("Actor_SpaceWarStateChange", "{\"State\":3,\"WaitTime\":5000,\"MyFinalGold\":4000," + Hands + "}");
            Assert.True(game.Shows("Tips: 结算阶段"));
            // The settlement results are read after three seconds of frames.
            game.Run("wait 3");
            string shown = game.Show();
            // Position 0 is the banker, shown on MainPersonPanel. Hand 2 is marked a win and hand
            // 3 a loss.
            Assert.Contains(War + "MainPersonPanel/Data/Type: 拼三", shown);
            Assert.Contains(War + "ActionPanel/2/Type: 拼十", shown);
            Assert.Contains(War + "Result/Result/2: 拼十  <color=lime>胜</color>", shown);
            Assert.Contains(War + "Result/Result/3: 散牌  <color=red>负</color>", shown);
            // The shown 2000 is MyFinalGold 4000 less the 2000 staked by the helper.
            Assert.Contains(War + "Result/SelfResult/CoinInfo/Gold/Text: <color=lime>2000</color>", shown);

            // Seventeen records are pushed: one with -1 values, then sixteen with 1. Once the rest
            // phase is handled, Result (16) shows and Result (1) has no loss mark on hand 1.
            game.Server.Push("Actor_SpaceWarRecords", "{\"Records\":[\"-1|-1|-1|-1\"" + string.Concat(System.Linq.Enumerable.Repeat(",\"1|1|1|1\"", 16)) + "]}");
            // The user at index 2 of the stand list is seated in Seat3, matching the position rule
            // above.
            game.Server.Push("Actor_SpaceWarStand", "{\"Users\":[{},{},{\"UserId\":10001,\"NickName\":\"游客10001\"},{}]}");
            // The rest push is sent after the records and stand, and the checks wait for its tip.
            game.Server.Push("Actor_SpaceWarStateChange", "{\"State\":0,\"WaitTime\":3000}");
            Assert.True(game.Shows("Tips: 休息一下吧！"));
            Assert.False(Active(War + "HistoryResult/List/Result (1)/1/Lose"));
            Assert.True(Active(War + "HistoryResult/List/Result (16)"));
            Assert.Contains(War + "SeatList/Seat3/Info/nickName: 游客10001", game.Show(War + "SeatList"));
        }

        [Fact]
        public void SpaceWarReopenedAfterARoundWentByWhileClosedNetsNoOldStake()
        {
            using var game = OpenSpaceWarAndBet();
            game.Run("click " + War + "CloseBtn");

            // The records, sent after the new round's start, show once that start has been handled.
            game.Server.Push("Actor_SpaceWarStateChange", "{\"State\":0,\"WaitTime\":3000}");
            // Two records arrive while the window is closed and still fill the history.
            game.Server.Push("Actor_SpaceWarRecords", "{\"Records\":[\"1|1|1|1\",\"1|1|1|1\"]}");
            Assert.True(game.WaitFor(() => Active(War + "HistoryResult/List/Result (2)")));
            // Reopening sends a second enter, and then a settlement without MyFinalGold arrives.
            game.Run("click Window_Game/Down/MoreMiniGame", "wait 0.5", "click " + More + "Game2/BtnGameStart");
            Assert.True(game.WaitFor(() => game.Received("Actor_EnterSpaceWar").Length == 2));
            game.Server.Push("Actor_SpaceWarStateChange", "{\"State\":3,\"WaitTime\":5000," + Hands + "}");
            Assert.True(game.Shows(War + "Result/Result/4: 拼五"));
            // The net shows 0, so the 2000 staked before closing is not carried into the new
            // round.
            Assert.Contains(War + "Result/SelfResult/CoinInfo/Gold/Text: <color=white>0</color>", game.Show());
        }

        [Fact]
        public void SpaceWarHeadDownloadDestroysTheSpriteAndTextureItReplaces()
        {
            using var game = OpenMoreGames();
            game.Run("click " + More + "Game2/BtnGameStart");
            Assert.True(game.Shows("Tips: 下注阶段"));
            var head = UIManager.Inst.UIRoot.Find(War + "MainPersonPanel/Data/headImg").GetComponent<UnityEngine.UI.Image>();
            // Both pushes name the same icon on the server's HTTP port, so each one downloads it
            // and replaces the head sprite.
            string change = "{\"State\":1,\"WaitTime\":5000,\"Icon\":\"http://127.0.0.1:" + game.Server.HttpPort + "/head.png\"}";

            var before = head.sprite;
            game.Server.Push("Actor_SpaceWarStateChange", change);
            Assert.True(game.WaitFor(() => !ReferenceEquals(head.sprite, before)));
            var first = head.sprite;
            game.Server.Push("Actor_SpaceWarStateChange", change);
            Assert.True(game.WaitFor(() => !ReferenceEquals(head.sprite, first)));
            // A destroyed UnityEngine.Object compares as false, so these show that the replaced
            // sprite and its texture were destroyed.
            Assert.False(first);
            Assert.False(first.texture);
        }

        [Fact]
        public void SpaceWarRefusesBetsOutsideTheBettingPhaseATakenSeatAndAnErrorOnEntering()
        {
            using var game = OpenMoreGames();
            game.Run("click " + More + "Game2/BtnGameStart");
            Assert.True(game.Shows(War + "SeatList/Seat1/Info/nickName: 甲"));
            // In the deal phase, a bet and a seat click send nothing.
            game.Server.Push("Actor_SpaceWarStateChange", "{\"State\":2}");
            Assert.True(game.Shows("Tips: 发牌阶段"));
            game.Run("click " + War + "ActionPanel/1/BetBtn", "click " + War + "SeatList/Seat1/SeatBtn", "wait 0.5");
            Assert.Empty(game.Received("Actor_SpaceWarBetAction"));
            Assert.Empty(game.Received("Actor_SpaceWarSelectStand"));

            // The server refuses the entry.
            game.Server.Push("Actor_EnterSpaceWar", "{\"Error\":1,\"Message\":\"VIP等级不足\"}");
            // An error reply to entering is shown as a tip and closes the space war window.
            Assert.True(game.Shows("Tips: VIP等级不足"));
            Assert.Equal("", game.Show("Window_SpaceWar"));
        }
    }
}
