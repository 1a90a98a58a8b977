/*
 * Runs the charge screens the way a player does. Each test creates a GameSession on charge.json,
 * which logs in and waits until the game has started. It then clicks, toggles or waits on UI paths
 * and checks three things: what show prints, what the server received, and what later server
 * pushes change. After lobby entry the pop-ups open one at a time (FanLi, then LeiChong, then
 * DianShiChengJin), so tests close the earlier ones before reaching a later one.
 * ChargeComponent.Instance, the data listeners and UIManager are process-wide, so each session is
 * disposed before the next starts, and the assembly runs its tests serially.
 */
using System;
using System.IO;
using BDFramework.DataListener;
using BDFramework.UFlux;
using BDFramework.UI;
using ETHotfix;
using MeldaVex.UI;
using Xunit;
using static Hotfix.Tests.GameSession;

namespace Hotfix.Tests
{
    public class ChargeTests
    {
        /// <summary>
        /// The trailing slash lets child names be appended directly, and TrimEnd('/') turns the
        /// prefix back into the window name that Show takes.
        /// </summary>
        private const string Dsc = "Window_DianShiChengJin/";

        [Fact]
        public void CatalogueIsPostedSignedTheServerConfigAsksAgainAndChargeDetailsGiveTheVipLevel()
        {
            // The session is created inside the capture because the startup output, including the
            // CallJavaFunc line, is printed while the constructor logs in; creating it first would
            // miss that output.
            GameSession game = null;
            string printed = GameSession.Printed(() => game = new GameSession("charge.json"));
            // Dispose resets the game, the framework and the server even when an assertion throws,
            // so the next test starts from a fresh login.
            using (game)
            {
                Assert.Contains("CallJavaFunc SetAliPayData(ALIPAY_APP_ID_DEFAULT, ALIPAY_PID, ALIPAY_PRIVATE_KEY_DEFAULT)", printed);
                // The anchored pattern fixes the parameter order: gameId 1006, channelId 1000, a
                // 13-digit timestamp, then 32 lowercase hex digits as sign. The path is the
                // ListAddress that GameSession passes in GameSettings.
                Assert.Matches("^POST /Product/list HTTP/1.1 gameId=1006&channelId=1000&ts=[0-9]{13}&sign=[0-9a-f]{32}$", game.WaitReceived("http"));

                // The pushed config points ListAddress at /Product/list7 on the same HTTP port and
                // changes the game id to 1007. VipInfo gives the price at which each VIP level
                // starts.
                game.Server.Push("Actor_GetServerConfig", "{\"GameId\":\"1007\",\"ListAddress\":\"http://127.0.0.1:" + game.Server.HttpPort + "/Product/list7\",\"OrderAddress\":\"x\","
                    + "\"VipInfo\":[{\"Price\":0,\"Level\":0},{\"Price\":10,\"Level\":1},{\"Price\":100,\"Level\":2}]}");
                // A second HTTP request after the push shows that the new config triggers a fresh
                // catalogue fetch from the new address, with the new game id.
                game.WaitFor(() => game.Received("http").Length == 2);
                Assert.StartsWith("POST /Product/list7 HTTP/1.1 gameId=1007&", game.Received("http")[1]);

                game.Server.Push("Actor_GetUserChargeDetails", "{\"TotalCharge\":18}");
                // The pushed TotalCharge of 18 is at least the level-1 price of 10 but below the
                // level-2 price of 100, so level 1 is expected. The level is polled because the
                // push is handled on a later frame.
                Assert.True(game.WaitFor(() => ChargeComponent.Instance.GetRoleVipLevel() == 1));
                Assert.Equal(18, ChargeComponent.Instance.GetRoleTotalCharge());
            }
        }

        [Fact]
        public void FirstLobbyEntryShowsFanLiThenEachCloseShowsTheNextPopUp()
        {
            // The using declaration disposes the session when the method returns.
            using var game = new GameSession("charge.json");

            // Right after login, FanLi is shown over the lobby menu and LeiChong has not appeared
            // yet.
            string shown = game.Show();
            Assert.Contains("Window_FanLi/BtnClose [Button]", shown);
            Assert.Contains("Window_LobbyMenu/TaskButton [Button]", shown);
            Assert.DoesNotContain("Window_LeiChong", shown);

            // Closing FanLi brings up LeiChong, and FanLi no longer prints. Closing LeiChong then
            // brings up DianShiChengJin in the same way.
            game.Run("click Window_FanLi/BtnClose");
            Assert.Contains("Window_LeiChong/CloseBtn [Button]", game.Show());
            Assert.DoesNotContain("Window_FanLi", game.Show());

            game.Run("click Window_LeiChong/CloseBtn");
            Assert.Contains(Dsc + "BtnClose [Button]", game.Show());
            Assert.DoesNotContain("Window_LeiChong", game.Show());
        }

        [Fact]
        public void FanLiShowsTheTiersAndBtnGetClaimsOne()
        {
            using var game = new GameSession("charge.json");
            // Rows are numbered from 0 under the scroll view content. The Item, Title and button
            // names below are children of each row.
            const string rows = "Window_FanLi/ScrollView/Viewport/Content/ItemPrefab_";
            // Shows keeps running frames until the FanLi data has filled row 2, so the later reads
            // see a filled list.
            Assert.True(game.Shows(rows + "2/BtnBuy/CurrentV: 30 / 98"));

            string shown = game.Show();
            Assert.Contains(rows + "0/3/Name: 狂暴卡", shown);
            Assert.Contains(rows + "1/Title: 累积充值 <size=36><color=yellow>30</color></size>元", shown);
            // Shown reads activeInHierarchy because BtnHasGet prints no text in show. Its
            // visibility on row 0 marks a tier already claimed.
            Assert.True(Shown(rows + "0/BtnHasGet"));
            // BtnBuy tries to open Win_DiscountStore, which has no window here, so the logged line
            // is the only visible effect of the click.
            Assert.Contains("no window loaded for Win_DiscountStore", game.Printed("click " + rows + "2/BtnBuy"));

            // Claiming row 1 sends FanLiId 2 in this scenario. The reply shows the reward tip,
            // asks for bag info and requests the FanLi data a second time after the login request.
            game.Run("click " + rows + "1/BtnGet");
            Assert.Contains("\"FanLiId\":2,", game.WaitReceived("Actor_GetChargeFanLiReward"));
            Assert.True(game.Shows("获得 金币x50000，红钻x20000"));
            Assert.NotEmpty(game.WaitReceived("Actor_BagInfo"));
            Assert.True(game.WaitFor(() => game.Received("Actor_GetChargeFanLiData").Length == 2));

            // A reply carrying Error 1 is shown as a Tips line with its Message.
            game.Server.Push("Actor_GetChargeFanLiReward", "{\"Error\":1,\"Message\":\"今日已领取\"}");
            Assert.True(game.Shows("Tips: 今日已领取"));
        }

        [Fact]
        public void LeiChongShowsEachTierFromTheCatalogueAndTheBuyGoesToPay()
        {
            using var game = new GameSession("charge.json");
            // Waiting for the charge data first means LeiChong opens with the catalogue tiers
            // already known.
            game.WaitFor(() => ChargeComponent.Instance.IsGetDataSuccess);
            game.Run("click Window_FanLi/BtnClose");
            // Closing FanLi opens LeiChong, which asks for the charge details. The tiers are
            // checked only after that request has been sent.
            game.WaitReceived("Actor_GetUserChargeDetails");
            Assert.True(game.Shows("Window_LeiChong/Data/2/BuyBtn/Text: 18元购买"));

            string shown = game.Show("Window_LeiChong");
            // On the first tab, slot 1 is bought, so HasBuy is visible and it lists item 101 x2.
            // Slot 3 is locked until two purchases are made.
            Assert.True(Shown("Window_LeiChong/Data/1/HasBuy"));
            Assert.Contains("Data/1/Items/101/Text: x2", shown);
            Assert.Contains("Data/3/LockState/Text: 购买2次后开放", shown);

            // Toggle2 switches to the second tab. The same slot indices are refilled there with
            // that tab's prices and items, and with its own lock text.
            game.Run("toggle Window_LeiChong/Menu/Toggle2 on");
            shown = game.Show("Window_LeiChong");
            Assert.Contains("Data/1/BuyBtn/Text: 88元购买", shown);
            Assert.Contains("Data/1/Items/103/Text: x1", shown);
            Assert.Contains("Data/2/LockState/Text: 购买1次后开放", shown);
            // The buy button goes to Win_Pay, which is logged because no such window is loaded.
            Assert.Contains("no window loaded for Win_Pay", game.Printed("click Window_LeiChong/Data/1/BuyBtn"));

            // HelpBtn opens the popout with the rules text. Its ON button closes it, after which
            // show prints nothing for that window.
            game.Run("click Window_LeiChong/HelpBtn");
            Assert.Contains("MessageText: 活动规则", game.Show("Window_Popout"));
            game.Run("click Window_Popout/Message/ON/ONButton");
            Assert.Empty(game.Show("Window_Popout"));
        }

        [Fact]
        public void LeiChongTabWhereTheSlotIsBoughtKeepsNoLockFromTheLastTab()
        {
            using var game = new GameSession("charge.json");
            game.WaitFor(() => ChargeComponent.Instance.IsGetDataSuccess);
            game.Run("click Window_FanLi/BtnClose");
            game.WaitReceived("Actor_GetUserChargeDetails");
            // Marking goods 1346 and 1347 as bought today leaves slot 2 on the first tab locked,
            // behind a one-purchase requirement.
            game.Server.Push("Actor_GetUserChargeDetails", "{\"DayBuyChargeGoods\":[1346,1347]}");
            Assert.True(game.Shows("Window_LeiChong/Data/2/LockState/Text: 购买1次后开放"));

            // On the second tab slot 2 is bought, so HasBuy must show and the lock set on the
            // first tab must be hidden rather than carried over.
            game.Run("toggle Window_LeiChong/Menu/Toggle2 on");
            Assert.True(Shown("Window_LeiChong/Data/2/HasBuy"));
            Assert.False(Shown("Window_LeiChong/Data/2/LockState"));
        }

        [Fact]
        public void DianShiChengJinShowsTheOfferSpinsAndRefusesWhileBusyOrWithNoBuysLeft()
        {
            using var game = new GameSession("charge.json");
            game.WaitFor(() => ChargeComponent.Instance.IsGetDataSuccess);
            // Both pop-ups are closed in order, so the DianShiChengJin window is the one left
            // open.
            game.Run("click Window_FanLi/BtnClose", "click Window_LeiChong/CloseBtn");
            // The scenario starts with two buys left today.
            Assert.True(game.Shows(Dsc + "InfoData/Text: 今日剩余可购买次数：2次"));

            string shown = game.Show(Dsc.TrimEnd('/'));
            Assert.Contains(Dsc + "BuyButton/Text: 28元", shown);
            Assert.Contains(Dsc + "GoldInfo/OldGold/Percent/Label: 160%", shown);
            Assert.Contains("Price_2/Text: 28元", shown);
            Assert.Contains("AddPercent_2/Text: 60%", shown);
            // The buy button leads to Win_Pay, logged because no such window is loaded.
            Assert.Contains("no window loaded for Win_Pay", game.Printed("click " + Dsc + "BuyButton"));

            bool spinning = false;
            // The listener is added before the click so the reply to the spin request cannot be
            // missed.
            DataListenerComponent.Instance.ProtoDataListenerServer.AddListener(Msg.DianShiChengJinRefresh, o => spinning = true);
            game.Run("click " + Dsc + "ButtonRandom");
            Assert.True(game.WaitFor(() => spinning)); // the reply starts the slot animation
            // A click while the first spin is still animating is refused with the busy tip instead
            // of sending another request.
            game.Run("click " + Dsc + "ButtonRandom");
            Assert.Contains("Tips: 正在点石成金，请稍候", game.Show());
            // Once the animation has had three seconds, the client asks for the offer data again,
            // which makes the second Actor_GetDianShiChengJinData.
            game.Run("wait 3");
            Assert.True(game.WaitFor(() => game.Received("Actor_GetDianShiChengJinData").Length == 2));

            // With CanBuyCount 0 the count shows zero and a further spin is refused with a tip.
            // Only the first spin ever sends Actor_DianShiChengJinDataRefresh, which Assert.Single
            // checks.
            game.Server.Push("Actor_GetDianShiChengJinData", "{\"CanBuyCount\":0,\"ChargeId\":1400,\"FinalPrice\":28,\"FinalPercent\":60}");
            Assert.True(game.Shows("今日剩余可购买次数：0次"));
            game.Run("click " + Dsc + "ButtonRandom");
            Assert.Contains("Tips: 今日没有购买次数了哦，请明日再来", game.Show());
            Assert.Single(game.Received("Actor_DianShiChengJinDataRefresh"));
        }

        [Fact]
        public void PopoutShowsItsMessagesAndAsksYesOrNo()
        {
            using var game = new GameSession("charge.json");
            game.WaitFor(() => ChargeComponent.Instance.IsGetDataSuccess);
            // Opens the popout, hands it one message and returns what show prints for it. The
            // window is reopened on each call because a yes or no answer closes it.
            Func<Enum, object, string> send = (msg, data) =>
            {
                UIManager.Inst.ShowWindow(WinEnum.Win_Popout);
                UIManager.Inst.SendMessage(WinEnum.Win_Popout, new UIMessageData(msg, data));
                return game.Show("Window_Popout");
            };

            // ItemInfoMessage carries an item id as text, and the popout shows that item's name.
            Assert.Contains("Message/MessageText: 狂暴卡", send(WinMsg.ItemInfoMessage, "101"));
            Assert.Contains("MessageText: 该礼包为限时出现礼包", send(WinMsg.OnCloseDayLimitGift, null));
            // Gold 30000 is below LimitGold 100000, which gives the not-yet-full wording. The 28
            // price and 280000 gold are not fields of the message; they follow from GoodId 1400.
            var bank = new Actor_GetUserCunQianBoxInfo() { GoodId = 1400, Gold = 30000, LimitGold = 100000 };
            Assert.Contains("存钱罐还未存满， 是否花费<color=#C92E14>28元</color>砸开存钱罐 领取<color=#C92E14>280000</color>金币？", send(WinMsg.CunQianBoxMessage, bank));
            // Confirming the bank offer goes to Win_Pay, logged because no such window is loaded.
            Assert.Contains("no window loaded for Win_Pay", game.Printed("click Window_Popout/Popout/ON/ONButton"));

            int yes = 0;
            // YesAction counts calls so the test can tell which button ran it.
            var question = new CustomQuestionMsg() { Info = "确定吗？", YesAction = () => yes++ };
            Assert.Contains("Popout/Message/MessageText: 确定吗？", send(WinMsg.CustomQuestionMsg, question));
            // OFF closes the question without running YesAction. The question is then sent again,
            // because the window is gone after OFF.
            game.Run("click Window_Popout/Popout/OFF/OFFButton");
            Assert.Equal(0, yes);
            Assert.Empty(game.Show("Window_Popout"));
            send(WinMsg.CustomQuestionMsg, question);
            // ON runs YesAction exactly once.
            game.Run("click Window_Popout/Popout/ON/ONButton");
            Assert.Equal(1, yes);
        }

        [Fact]
        public void PushesWithNoListenerAreStoredUnderTheirKeys()
        {
            using var game = new GameSession("charge.json");
            // Each push type is paired with the Msg key under which its decoded data is expected
            // to be stored.
            var pushes = new (string Type, Msg Key)[]
            {
                ("Actor_JoinTreasureLoot", Msg.JoinTreasureLoot), ("Actor_TreasureLootData", Msg.TreasureLootData),
                ("Actor_TreasureLootHistoryData", Msg.TreasureLootHistoryData), ("Actor_GetBlindBoxData", Msg.BlindBoxData),
                ("Actor_GetBlindBoxReward", Msg.BlindBoxReward), ("Actor_ShowKuangData", Msg.KuangData), ("Actor_SellKuang", Msg.SellKuang),
                ("Actor_SetRealName_NTT", Msg.SetRealName), ("Actor_QueryChargeOrder", Msg.QueryChargeOrder),
                ("Actor_SpaceWarDealAction", Msg.SpaceWarDealAction), ("Actor_SpaceWarReadyAction", Msg.SpaceWarReadyAction),
                ("Actor_SpaceWarSettlementAction", Msg.SpaceWarSettlementAction), ("Actor_LeaveSpaceWar", Msg.LeaveSpaceWar),
            };
            foreach (var push in pushes)
            {
                object stored = null;
                // A listener is added for each key just before its push, so the first store after
                // the push is the one observed.
                DataListenerComponent.Instance.ProtoDataListenerServer.AddListener(push.Key, o => stored = o, true);
                game.Server.Push(push.Type, "{}");
                // The push type is the failure message, naming the entry that timed out.
                Assert.True(game.WaitFor(() => stored != null), push.Type);
                // The stored object's runtime type name equals the push type, so the decoded
                // message itself is stored, not a copy of some other type.
                Assert.Equal(push.Type, stored.GetType().Name);
            }
        }
    }
}
