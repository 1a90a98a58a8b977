/*
 * Covers the exchange window reached from the lobby's ExchangeButton. The gold list and the prize
 * list sit on separate tabs. Gold entries confirm through the popout and send Type 0. Prize
 * entries first need the IsRealName flag from exchange.json, then a payout choice: WeChat sends
 * Type 1, while Alipay sends Type 2 and first needs a bound account. Open builds each session and
 * waits until the gold list is filled, so every test starts from the same shown state.
 */
using System;
using BDFramework.DataListener;
using BDFramework.UFlux;
using ETHotfix;
using Xunit;
using static Hotfix.Tests.GameSession;

namespace Hotfix.Tests
{
    public class ExchangeTests
    {
        /// <summary>
        /// The first row of the gold list; Item1 is the entry inside it that the gold tests use.
        /// </summary>
        private const string Gold = "Window_Exchange/ScrollView_Gold/Viewport/Content/ItemPrefab_0/Item1/";
        private const string Prize = "Window_Exchange/ScrollView_Item/Viewport/Content/ItemPrefab_0/Item2/";
        /// <summary>
        /// The button under GoldBtn is the one that switches to the prize list; the one under
        /// ItemBtn switches back to gold, as the tab test shows.
        /// </summary>
        private const string PrizeTab = "Window_Exchange/Shop/Meun/GoldBtn/BtnName";
        private const string Select = "Window_Exchange/SelectType/";

        /// <summary>Logs in (real-named or not) and opens the exchange from the lobby.</summary>
        private static GameSession Open(bool realName = false)
        {
            // Scenario asserts that the text holds "IsRealName": false and replaces it. With
            // realName false the replacement is the same text, so the file's value is kept.
            var game = new GameSession(Scenario("exchange.json", "\"IsRealName\": false", "\"IsRealName\": " + (realName ? "true" : "false")));
            game.Run("click Window_LobbyMenu/ExchangeButton");
            // The first gold entry's text shows that the opening reply has filled the list.
            game.WaitFor(() => game.Show("Window_Exchange").Contains("ItemText: 1万金币"));
            return game;
        }

        [Fact]
        public void OpeningFillsTheGoldAndPrizeListsAndTheTabsSwitch()
        {
            using var game = Open();

            string shown = game.Show("Window_Exchange");
            Assert.Contains(Gold + "PriceText: 100", shown);
            Assert.Contains(Gold + "TextLimit: 当日可领取5次", shown);
            Assert.Contains("ItemPrefab_0/Item2/ItemText: 5万金币", shown);
            // A red diamond balance is formatted in units of 万 with two decimals.
            Assert.Contains("Window_Exchange/Shop/RedDiamondButton/num: 20.00万", shown);
            Assert.DoesNotContain("0.3元红包", shown);

            // On the prize tab the gold entries disappear, and the entries carry their own
            // lifetime or daily limits.
            game.Run("click " + PrizeTab);
            shown = game.Show("Window_Exchange");
            Assert.Contains("Item1/ItemText: 0.3元红包", shown);
            Assert.Contains("Item1/TextLimit: 终生可领取1次", shown);
            Assert.Contains(Prize + "TextLimit: 当日可领取3次", shown);
            Assert.DoesNotContain("1万金币", shown);

            game.Run("click Window_Exchange/Shop/Meun/ItemBtn/BtnName");
            Assert.Contains("1万金币", game.Show("Window_Exchange"));
        }

        [Fact]
        public void GoldEntryConfirmSendsTheExchangeShowsTheReplyAndCountsTheItemWon()
        {
            using var game = Open();

            // PayButton first asks in the popout, naming the entry; nothing is sent until ON is
            // clicked.
            game.Run("click " + Gold + "PayButton");
            Assert.Contains("兑换<color=#C92E14>1万金币</color>", game.Show("Window_Popout"));
            game.Run("click Window_Popout/Popout/ON/ONButton");

            // Exchange id 1, one unit, Type 0 for a gold entry.
            Assert.Contains("\"ExchangeId\":1,\"ExchangeNum\":1,\"Type\":0", game.WaitReceived("Actor_ExchangeItem"));
            Assert.True(game.Shows("Tips: 兑换成功"));
            Assert.True(game.WaitFor(() => game.Received("Actor_ExchangeInfo").Length == 3)); // login, opening, the reply
            // The Load overlay is hidden again once the reply has arrived.
            Assert.False(Shown("Window_Exchange/Load"));
            // After the reply the bag holds two of item 101, as the scenario's reply adds it.
            Assert.Equal(2, BagComponent.Instance.GetItemNumByItemId(101));
        }

        [Fact]
        public void AFreshExchangeListReplacesTheShownStockAndExchangeableState()
        {
            using var game = Open();
            Assert.True(Shown(Gold + "CanExchange"));
            // Waiting for the login and opening lists first keeps those replies from overwriting
            // the list pushed next.
            Assert.True(game.WaitFor(() => game.Received("Actor_ExchangeInfo").Length == 2)); // login, opening

            // A list with Stock 0 sets the daily count to zero and hides CanExchange, replacing
            // the shown values.
            game.Server.Push("Actor_ExchangeInfo", "{\"ExchangeInfos\":[{\"ExchangeId\":1,\"ItemInfo\":{\"ItemId\":1,\"Num\":10000},\"Num\":100,\"ExchangeName\":\"1万金币\",\"Stock\":0}]}");
            Assert.True(game.Shows(Gold + "TextLimit: 当日可领取0次"));
            Assert.False(Shown(Gold + "CanExchange"));
        }

        [Fact]
        public void PrizeEntryWithoutRealNameGivesTheTipAndTheRealNameWindow()
        {
            using var game = Open();

            // Both clicks run inside one capture, so the log line about Win_RealName is kept.
            string printed = game.Printed("click " + PrizeTab, "click " + Prize + "PayButton");

            Assert.Contains("no window loaded for Win_RealName", printed);
            Assert.Contains("Tips: 根据国家法律法规，请先进行实名认证", game.Show());
            // Without a real name the payout chooser never opens.
            Assert.False(Shown(Select));
        }

        [Fact]
        public void PrizeEntryPaysOutToWeChatAfterTheConfirm()
        {
            using var game = Open(realName: true);

            game.Run("click " + PrizeTab, "click " + Prize + "PayButton");
            // WeChat is toggled on when the chooser opens.
            Assert.Contains(Select + "List/Wechat [Toggle on]", game.Show("Window_Exchange/SelectType"));
            game.Run("click " + Select + "ON/ONButton");
            Assert.Contains("兑换<color=#C92E14>5元红包</color>到<color=#C92E14>微信账户", game.Show("Window_Popout"));
            game.Run("click Window_Popout/Popout/ON/ONButton");

            // Prize entry 103 paid to WeChat is sent as Type 1.
            Assert.Contains("\"ExchangeId\":103,\"ExchangeNum\":1,\"Type\":1", game.WaitReceived("Actor_ExchangeItem"));
            // The Info panel appears after the request and the chooser closes. Info's ON button
            // closes the panel.
            Assert.True(game.WaitFor(() => Shown("Window_Exchange/Info")));
            Assert.False(Shown(Select));
            game.Run("click Window_Exchange/Info/Main/ON/ONButton");
            Assert.False(Shown("Window_Exchange/Info"));
        }

        [Fact]
        public void AlipayNotBoundOpensTheBindPanelAndTheBoundAccountIsPaidOut()
        {
            using var game = Open(realName: true);
            string bind = Select + "SetAlipay/";

            // Choosing Alipay and confirming, with no bound account, gives a tip and opens the
            // bind panel instead of asking to pay.
            game.Run("click " + PrizeTab, "click " + Prize + "PayButton", "toggle " + Select + "List/Alipay on", "click " + Select + "ON/ONButton");
            Assert.Contains("Tips: 账户尚未绑定支付宝，请先绑定支付宝账号", game.Show());
            Assert.True(Shown(bind));

            // With only the name filled, the bind is refused with a tip and nothing reaches the
            // server.
            game.Run("input " + bind + "Info/NameInput 张三", "click " + bind + "ON/ONButton");
            Assert.Contains("Tips: 请正确填写信息", game.Show());
            Assert.Empty(game.Received("Actor_AlipayDataSet"));

            // With both fields filled, the bind panel's ON is followed by a popout confirm before
            // the account data is sent.
            game.Run("input " + bind + "Info/AccountInput 13800000000", "click " + bind + "ON/ONButton", "click Window_Popout/Popout/ON/ONButton");
            Assert.Contains("\"Name\":\"张三\",\"Account\":\"13800000000\"", game.WaitReceived("Actor_AlipayDataSet"));
            // The bind panel closes once the bind reply is handled.
            Assert.True(game.WaitFor(() => !Shown(bind)));

            // Confirming the chooser again now shows the bound Alipay name in the confirm text.
            game.Run("click " + Select + "ON/ONButton");
            Assert.Contains("支付宝姓名：张三", game.Show("Window_Popout"));
            game.Run("click Window_Popout/Popout/ON/ONButton");
            // Prize entry 103 paid to Alipay is sent as Type 2.
            Assert.Contains("\"ExchangeId\":103,\"ExchangeNum\":1,\"Type\":2", game.WaitReceived("Actor_ExchangeItem"));

            // A bind reply with an error is shown as a Tips line with its Message.
            game.Server.Push("Actor_AlipayDataSet", "{\"Error\":1,\"Message\":\"该账号已被绑定\"}");
            Assert.True(game.Shows("Tips: 该账号已被绑定"));
        }

        [Fact]
        public void RedPointValuesSetTheTabDots()
        {
            using var game = Open();
            var red = DataListenerComponent.Instance.CustomDataListenerServer;
            // The RedPoint key is registered before any SetData on it.
            red.AddData(Msg.RedPoint);
            // Each dot sits on a tab button that is hidden while its own list shows, so its own flag is read.
            Func<string, bool> dot = tab => UIManager.Inst.UIRoot.Find("Window_Exchange/Shop/Meun/" + tab + "/TipsNotice").gameObject.activeSelf;

            // A value names one dot and its state as key_0 or key_1. exchangehb drives the ItemBtn
            // dot and exchangegold drives the GoldBtn dot.
            red.SetData(Msg.RedPoint, "exchangehb_1");
            Assert.True(dot("ItemBtn"));
            red.SetData(Msg.RedPoint, "exchangegold_1");
            Assert.True(dot("GoldBtn"));
            // Clearing one dot leaves the other dot as it was.
            red.SetData(Msg.RedPoint, "exchangehb_0");
            Assert.False(dot("ItemBtn"));
            Assert.True(dot("GoldBtn"));
        }
    }
}
