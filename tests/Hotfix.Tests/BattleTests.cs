/*
 * Drives the Map screen's ordinary battle through a GameSession loaded from battle.json: balances
 * and loading, pushed planes and routes, firing by touch or auto-attack, cannon switching and
 * unlocking, items, gold, menus and exit. Most tests enter from the lobby and wait until the
 * Loading overlay is hidden. They then push server messages and run scripted clicks, touches and
 * waits. Checks read the shown UI text, the shared Planes table, the FireComponent's bullet table,
 * and the messages recorded under Received. UserStates turns the recorded Actor_AyncUserInfo
 * reports into their state digits, so firing on and off can be compared as a short sequence.
 */
using System;
using System.Linq;
using BDFramework.DataListener;
using ETHotfix;
using Xunit;
using static Hotfix.Tests.GameSession;

namespace Hotfix.Tests
{
    /// <summary>
    /// The Map screen's battle jobs (Window_Game with the player, fire, touch and plane components), entered
    /// from the lobby's HongBaoButton against battle.json: 5000 gold, cannon 20 equipped (10 below, 50 locked).
    /// </summary>
    public class BattleTests
    {
        /// <summary>
        /// Window_Game path prefix. W.TrimEnd('/') gives "Window_Game" itself, for checks on the
        /// whole window.
        /// </summary>
        private const string W = "Window_Game/";

        /// <summary>
        /// Tests that need other data pass a scenario name built with Scenario. Entry is complete
        /// only once the Loading node is hidden.
        /// </summary>
        private static GameSession Enter(string scenario = "battle.json")
        {
            var game = new GameSession(scenario);
            game.Run("click Window_LobbyMenu/HongBaoButton");
            Assert.True(game.WaitFor(() => !Shown(W + "Loading")));
            return game;
        }

        /// <summary>
        /// Counts the entries in FireComponent.BulletGameObject, the bullets currently in flight.
        /// </summary>
        private static int Bullets => ETHotfix.Game.Scene.GetComponent<FireComponent>().BulletGameObject.Count;

        /// <summary>A plane on route 3 (straight down the middle of the screen), about ten seconds long.</summary>
        private static void AddPlane(GameSession game, string objectId)
        {
            // Speed 1 keeps the plane on screen for the length of a test. The test waits until
            // Planes holds the new objectId.
            game.Server.Push("Actor_NewPlane", $"{{\"PlaneId\":1,\"RouteId\":3,\"Speed\":1,\"ObjectId\":\"{objectId}\",\"PlanePrefab\":\"Prefabs/Plane/2\",\"Level\":2}}");
            Assert.True(game.WaitFor(() => Planes.ContainsKey(objectId)));
        }

        /// <summary>
        /// Takes the single character after "UserState": in each report, for example
        /// {"UserId":1,"UserState":2} gives "2". A state of two or more digits would be cut to its
        /// first digit.
        /// </summary>
        private static string[] UserStates(GameSession game) => game.Received("Actor_AyncUserInfo").Select(j => j.Split("\"UserState\":")[1].Substring(0, 1)).ToArray();

        /// <summary>
        /// This test builds its own session instead of using Enter, so it can see the Loading
        /// overlay 0.5 s in. Balances come from battle.json. The bar must reach 100% before the
        /// overlay goes. One progress request and one activity request go out.
        /// </summary>
        [Fact]
        public void EnteringShowsTheBalancesRunsTheLoadingBarAndAsksForProgress()
        {
            using var game = new GameSession("battle.json");
            game.Run("click Window_LobbyMenu/HongBaoButton", "wait 0.5");
            string shown = game.Show(W.TrimEnd('/'));

            Assert.Contains(W + "Down/Gold/Num: 5000", shown);
            Assert.Contains(W + "Down/RedDiamond/Num: 20", shown);
            Assert.Contains(W + "Loading/Slider/Text: 加载资源中...", shown);
            Assert.True(game.Shows(W + "Loading/Slider/Text: 加载资源中...100%"));
            Assert.True(game.WaitFor(() => !Shown(W + "Loading")));
            Assert.Single(game.Received("Actor_GetRedPocketProgressEx"));
            Assert.Single(game.Received("Actor_GetNewUserActivity"));
        }

        /// <summary>
        /// g1's StartTime equals the group's ServerTime, so it appears at once. g2's later
        /// StartTime keeps it out until about a second has passed.
        /// </summary>
        [Fact]
        public void PushedPlanesFlyTheirRoutesUntilTheServerTakesThemAway()
        {
            using var game = Enter();
            AddPlane(game, "p1");
            game.Server.Push("Actor_NewPlaneGroup", "{\"ServerTime\":0,\"PlaneDatas\":["
                + "{\"PlaneId\":1,\"RouteId\":1,\"Speed\":100,\"StartTime\":0,\"ObjectId\":\"g1\",\"PlanePrefab\":\"Prefabs/Plane/3\",\"Level\":3},"
                + "{\"PlaneId\":1,\"RouteId\":2,\"Speed\":100,\"StartTime\":5000000,\"ObjectId\":\"g2\",\"PlanePrefab\":\"Prefabs/Plane/3\",\"Level\":3}]}");
            Assert.True(game.WaitFor(() => Planes.ContainsKey("g1")));
            Assert.False(Planes.ContainsKey("g2"));
            game.Run("wait 1");

            Assert.True(Planes.ContainsKey("g2"));
            // Route 3 runs down the middle of the screen from y 7.22, route 1 across it at y 3.75 from x -4.44; both have left their start.
            UnityEngine.Vector3 p1 = Planes["p1"].Go.transform.position, g1 = Planes["g1"].Go.transform.position;
            Assert.True(p1.x == 0 && p1.y > 0 && p1.y < 7.22f, "p1 at " + p1);
            Assert.True(Math.Abs(g1.y - 3.75f) < 0.01f && g1.x > -4.3f && g1.x < 0, "g1 at " + g1);

            // Actor_PlaneOutOrDie removes only the named plane, and Actor_PlaneClear then removes
            // every remaining plane.
            game.Server.Push("Actor_PlaneOutOrDie", "{\"ObjectId\":\"g1\"}");
            Assert.True(game.WaitFor(() => !Planes.ContainsKey("g1")));
            Assert.Equal(new[] { "g2", "p1" }, Planes.Keys.OrderBy(k => k));
            game.Server.Push("Actor_PlaneClear", "{}");
            Assert.True(game.WaitFor(() => Planes.Count == 0));
        }

        /// <summary>
        /// The first "3" is sent on entering, before any touch. Touch down adds "2", and touch up
        /// adds a final "3". By 1.5 s after the touch up, every bullet has left the table.
        /// </summary>
        [Fact]
        public void TouchFiresWhileTheFingerIsDown()
        {
            using var game = Enter();
            game.Run("touch down", "wait 0.5");
            Assert.True(Bullets > 0);
            Assert.Equal(new[] { "3", "2" }, UserStates(game));

            game.Run("touch up", "wait 1.5");
            Assert.Equal(0, Bullets);
            Assert.Equal(new[] { "3", "2", "3" }, UserStates(game));
        }

        /// <summary>
        /// Auto-attack sends the same 3, 2, 3 sequence as a touch. The Open node marks it on.
        /// </summary>
        [Fact]
        public void AutoAttackButtonFiresWithoutATouchUntilClickedAgain()
        {
            using var game = Enter();
            game.Run("click " + W + "MidRight/AutoAttackBtn", "wait 1");
            Assert.True(Shown(W + "MidRight/AutoAttackBtn/Open"));
            Assert.True(Bullets > 0);

            game.Run("click " + W + "MidRight/AutoAttackBtn", "wait 1.5");
            Assert.False(Shown(W + "MidRight/AutoAttackBtn/Open"));
            Assert.Equal(0, Bullets);
            Assert.Equal(new[] { "3", "2", "3" }, UserStates(game));
        }

        /// <summary>
        /// After Dispose, the bullets already flying clear within 1.5 s. Neither a touch nor an
        /// AutoAttackChange set through the DataListener sends anything afterwards. The states stay
        /// at 3, 2, with no closing 3.
        /// </summary>
        [Fact]
        public void TheTouchComponentOnceDisposedNeitherFiresNorAnswersTouchesOrTheAutoAttackSwitch()
        {
            using var game = Enter();
            game.Run("click " + W + "MidRight/AutoAttackBtn", "wait 0.5");
            Assert.True(Bullets > 0);
            ETHotfix.Game.Scene.GetComponent<LeanTouchComponent>().Dispose();
            game.Run("wait 1.5");
            Assert.Equal(0, Bullets);

            game.Run("touch down", "wait 0.5");
            DataListenerComponent.Instance.CustomDataListenerServer.SetData(Msg.AutoAttackChange, false);
            game.Run("wait 0.5");
            Assert.Equal(0, Bullets);
            Assert.Equal(new[] { "3", "2" }, UserStates(game));
        }

        /// <summary>
        /// 15 gold is less than cannon 20 costs, so a shot fires nothing. It tips and equips
        /// CannonMultipleId 1, shown as 10.
        /// </summary>
        [Fact]
        public void WithTooLittleGoldAShotTipsAndEquipsTheLowerCannon()
        {
            using var game = Enter();
            game.Server.Push("Actor_UpdateUserGold", "{\"AllGold\":15}");
            Assert.True(game.Shows(W + "Down/Gold/Num: 15"));
            game.Run("touch down", "wait 0.1", "touch up");

            Assert.Contains("Tips: 金币不足", game.Show());
            Assert.Contains("\"CannonMultipleId\":1", game.WaitReceived("Actor_CannonMultipleEquip"));
            Assert.True(game.Shows(W + "Down/PaoTaiBeiShu: 10"));
            Assert.Equal(0, Bullets);
        }

        [Fact]
        public void OutOfGoldAtTheLowestCannonOffersTheQuickExchangeAndShootingGoesOn()
        {
            // The scenario is battle.json with its RedDiamond of 20 changed to 3000, which is why
            // the popup shows 3000.
            using var game = Enter(Scenario("battle.json", "\"RedDiamond\": 20", "\"RedDiamond\": 3000"));
            game.Server.Push("Actor_CannonMultipleEquip", "{\"CannonMultipleId\":1}");
            game.Server.Push("Actor_UpdateUserGold", "{\"AllGold\":5}");
            Assert.True(game.Shows(W + "Down/Gold/Num: 5"));
            // Cannon 1 (10) with 5 gold is the lowest case. Here the popup offers 100 red diamonds
            // for 10000 gold. Confirming sends ExchangeId 1 once, and after a gold push firing
            // works again.
            game.Run("touch down", "wait 0.6", "touch up");

            Assert.Contains("Window_Popout/Popout/Message/MessageText: <size=40>你当前拥有<color=purple>3000</color>红钻 是否使用<color=purple>100</color>红钻 兑换<color=purple>10000</color>金币继续游戏？</size>", game.Show());
            game.Run("click Window_Popout/Popout/ON/ONButton");
            Assert.Contains("\"ExchangeId\":1,\"ExchangeNum\":1", game.WaitReceived("Actor_ExchangeItem"));
            game.Server.Push("Actor_UpdateUserGold", "{\"AllGold\":5000}");
            Assert.True(game.Shows(W + "Down/Gold/Num: 5000"));
            game.Run("touch down", "wait 0.5");
            Assert.True(Bullets > 0);
        }

        /// <summary>
        /// The pushed VIP table and a total charge of 6 set the user's VIP level. With these,
        /// declining the quick exchange also asks for Win_DiscountStore. Declining the boss-help
        /// question opened by Btn1 only closes the popout.
        /// </summary>
        [Fact]
        public void NoOnTheBossHelpQuestionAfterTheQuickExchangeOnlyCloses()
        {
            using var game = Enter(Scenario("battle.json", "\"RedDiamond\": 20", "\"RedDiamond\": 3000"));
            game.Server.Push("Actor_GetServerConfig", "{\"GameId\":\"1006\",\"VipInfo\":[{\"Price\":0,\"Level\":0},{\"Price\":6,\"Level\":1}]}");
            game.Server.Push("Actor_GetUserChargeDetails", "{\"TotalCharge\":6}");
            game.Server.Push("Actor_CannonMultipleEquip", "{\"CannonMultipleId\":1}");
            game.Server.Push("Actor_UpdateUserGold", "{\"AllGold\":5}");
            Assert.True(game.Shows(W + "Down/Gold/Num: 5"));
            game.Run("touch down", "wait 0.6", "touch up");
            Assert.Contains("no window loaded for Win_DiscountStore", game.Printed("click Window_Popout/Popout/OFF/OFFButton"));

            game.Run("click " + W + "MidLeft/Btn1");
            Assert.Contains("召唤<color=#C92E14>深渊无面</color>", game.Show("Window_Popout"));
            Assert.DoesNotContain("Win_DiscountStore", game.Printed("click Window_Popout/Popout/OFF/OFFButton"));
            Assert.Empty(game.Show("Window_Popout"));
        }

        [Fact]
        public void TheNoviceGuideOnTheMapGoesWithTheMap()
        {
            using var game = Enter();
            // The map shows a novice-guide hint. Leaving through Exit takes it away with the map.
            Assert.Contains("Novice: 新手指引：点击这里", game.Show());
            game.Run("click " + W + "UpLeft/MenuBtn/Menu/Exit", "wait 0.5", "click " + W + "ExitInfo/ExitBtn");
            Assert.True(game.Shows("Window_LobbyMenu/HongBaoButton [Button]"));
            Assert.DoesNotContain("新手指引", game.Show());
        }

        /// <summary>
        /// Route 3 brings p1 into the bullets' path. The shot costs the equipped cannon's 20 gold:
        /// 5000 gives 4980. The client reports the hit by PlaneObjectId, and the reply's kill adds
        /// 300, giving 5280 and removing p1.
        /// </summary>
        [Fact]
        public void ABulletOnAPlaneReportsTheHitPaysTheShotAndTheReplyShowsTheKill()
        {
            using var game = Enter();
            AddPlane(game, "p1");
            game.Run("touch down");

            Assert.True(game.Shows(W + "Down/Gold/Num: 4980"));
            Assert.Contains("\"PlaneObjectId\":\"p1\"", game.WaitReceived("Actor_AttackMonster"));
            Assert.True(game.Shows(W + "GameInfo/1/Sum: <color=#ffffff>击落敌机</color>金币+300"));
            Assert.True(game.Shows(W + "Down/Gold/Num: 5280"));
            Assert.False(Planes.ContainsKey("p1"));
        }

        [Fact]
        public void CannonButtonsAndListEquipAnUnlockedMultipleAndALockedOneOnlyTips()
        {
            // Item names in the cannon list: 2 is cannon 20 and 3 is the locked 50.
            const string List = W + "Down/Scroll View/Viewport/Content/";
            using var game = Enter();
            // With 20 equipped, AddBtn would reach the locked 50 and only tips. Clicking the
            // locked list item gives the second tip. Nothing is equipped.
            game.Run("click " + W + "Down/AddBtn", "click " + W + "Down/PaoTaiBeiShu", "click " + List + "3", "wait 0.2");
            Assert.Contains("Tips: 下个等级炮台尚未解锁，无法切换", game.Show());
            Assert.Contains("Tips: 继续游戏即可解锁哦~", game.Show());
            Assert.Contains(List + "2/Text: 20(当前)", game.Show());
            Assert.Empty(game.Received("Actor_CannonMultipleEquip"));

            // ReduceBtn equips id 1 (cannon 10) and the list is hidden. Then AddBtn and list item
            // 2 each equip id 2. The sent ids are therefore 1, 2, 2: choosing the already-equipped
            // item from the list still sends a request.
            game.Run("click " + W + "Down/ReduceBtn");
            Assert.Contains("\"CannonMultipleId\":1", game.WaitReceived("Actor_CannonMultipleEquip"));
            Assert.True(game.Shows(W + "Down/PaoTaiBeiShu: 10"));
            Assert.False(Shown(W + "Down/Scroll View"));
            game.Run("click " + W + "Down/AddBtn", "click " + W + "Down/PaoTaiBeiShu", "click " + List + "2", "wait 0.2");
            Assert.Equal(new[] { 1, 2, 2 }, game.Received("Actor_CannonMultipleEquip").Select(j => int.Parse(j.Split("\"CannonMultipleId\":")[1].Split(',')[0])));
        }

        /// <summary>
        /// Progress is CurrentDamage over FocusDamage: 750/1000 shows 75%. Once 1500 reaches 1000,
        /// the button reads as unlockable. Unlocking sends CannonMultipleId 3 for cannon 50, tips
        /// its success and then equips 3.
        /// </summary>
        [Fact]
        public void UnlockShowsItsProgressThenUnlocksAndEquipsTheNextCannon()
        {
            using var game = Enter();
            game.Server.Push("Actor_PaoTaiUnLockPercent", "{\"NextLevel\":50,\"CurrentDamage\":750,\"FocusDamage\":1000}");
            Assert.True(game.Shows(W + "MidRight/UnLockBtn/Slider/Value: 当前进度75%"));
            game.Server.Push("Actor_PaoTaiUnLockPercent", "{\"NextLevel\":50,\"CurrentDamage\":1500,\"FocusDamage\":1000}");
            Assert.True(game.Shows(W + "MidRight/UnLockBtn/CurrentLevel: 可解锁"));

            game.Run("click " + W + "MidRight/UnLockBtn", "click " + W + "MidRight/UnLockBtn/LevelUpBtn");
            Assert.Contains("\"CannonMultipleId\":3", game.WaitReceived("Actor_CannonMultipleUnLock"));
            Assert.True(game.Shows("Tips: 火力50解锁成功！"));
            Assert.Contains("\"CannonMultipleId\":3", game.WaitReceived("Actor_CannonMultipleEquip"));
        }

        /// <summary>
        /// Splitting on the tip text gives one more piece than there are tips, so Skip(1) with
        /// Single asserts exactly one. The use reply starts a 20 s cooldown, takes the count from 3
        /// to 2 and asks once for the bag.
        /// </summary>
        [Fact]
        public void ItemButtonsUseTheItemAndTheReplyStartsTheCooldownAndAsksForTheBag()
        {
            using var game = Enter();
            Assert.Contains(W + "MidRight/KuangBaoBtn/Num: 3", game.Show());
            game.Run("click " + W + "MidRight/KuangBaoBtn");

            Assert.Contains("\"ItemId\":101,\"Num\":1", game.WaitReceived("Actor_UseItem"));
            Assert.True(game.Shows(W + "MidRight/KuangBaoBtn/CoolDownTime/Time: 20"));
            Assert.Single(game.Show().Split("Tips: 使用成功").Skip(1));
            Assert.True(game.Shows(W + "MidRight/KuangBaoBtn/Num: 2"));
            Assert.Single(game.Received("Actor_BagInfo"));

            // The three other buttons send items 102, 104 and 103, in click order.
            game.Run("click " + W + "MidRight/BingDongBtn", "click " + W + "MidRight/SuoDingBtn", "click " + W + "MidRight/QiSheBtn");
            Assert.True(game.WaitFor(() => game.Received("Actor_UseItem").Length == 4));
            Assert.Equal(new[] { 101, 102, 104, 103 }, game.Received("Actor_UseItem").Select(j => int.Parse(j.Split("\"ItemId\":")[1].Split(',')[0])));
        }

        /// <summary>
        /// A bag push that lists only item 101 shows every other item as 0. Clicking an item at 0
        /// gives a tip and sends no Actor_UseItem.
        /// </summary>
        [Fact]
        public void AnEmptyBagShowsZeroAndAnItemClickOnlyTips()
        {
            using var game = Enter();
            game.Server.Push("Actor_BagInfo", "{\"ItemInfos\":[{\"ItemId\":101,\"Num\":1}]}");
            Assert.True(game.Shows(W + "MidRight/SuoDingBtn/Num: 0"));
            Assert.Contains(W + "MidRight/KuangBaoBtn/Num: 1", game.Show());

            game.Run("click " + W + "MidRight/SuoDingBtn", "wait 0.2");
            Assert.Contains("Tips: 道具不足，请兑换后使用", game.Show());
            Assert.Empty(game.Received("Actor_UseItem"));
        }

        /// <summary>
        /// Amounts of ten thousand or more are shown in 万 with two decimals: 123456 gives 12.35万.
        /// The pushes also update UserComponent's user.
        /// </summary>
        [Fact]
        public void GoldAndRedDiamondPushesUpdateTheUserAndTheBalances()
        {
            using var game = Enter();
            game.Server.Push("Actor_UpdateUserGold", "{\"AllGold\":123456}");
            game.Server.Push("Actor_UpdateUserRedDiamond", "{\"AllRedDiamond\":30}");

            Assert.True(game.Shows(W + "Down/RedDiamond/Num: 30"));
            Assert.Contains(W + "Down/Gold/Num: 12.35万", game.Show());
            Assert.Equal(123456, UserComponent.Instance.User.Gold);
            Assert.Equal(30, UserComponent.Instance.User.RedDiamond);
        }

        /// <summary>
        /// Skin opens Window_Skin and closes the menu. Continue on the exit panel keeps the map,
        /// and no Actor_ExitMapRefresh is sent.
        /// </summary>
        [Fact]
        public void MenuTogglesAndOpensTheSkinsOrTheExitPanelWhichContinueCloses()
        {
            using var game = Enter();
            // The missing art leaves the menu open at first; the button toggles it.
            game.Run("click " + W + "UpLeft/MenuBtn");
            Assert.False(Shown(W + "UpLeft/MenuBtn/Menu"));
            game.Run("click " + W + "UpLeft/MenuBtn", "click " + W + "UpLeft/MenuBtn/Menu/Skin", "wait 0.2");
            Assert.Contains("Window_Skin/BtnClose [Button]", game.Show());
            Assert.False(Shown(W + "UpLeft/MenuBtn/Menu"));

            game.Run("click " + W + "UpLeft/MenuBtn", "click " + W + "UpLeft/MenuBtn/Menu/Exit");
            Assert.Contains(W + "ExitInfo/ExitBtn [Button]", game.Show());
            game.Run("click " + W + "ExitInfo/ContinueBtn", "wait 0.5");
            Assert.False(Shown(W + "ExitInfo"));
            Assert.True(Shown(W.TrimEnd('/')));
            Assert.Empty(game.Received("Actor_ExitMapRefresh"));
        }

        [Fact]
        public void ShortcutsOpenTheExchangeOrEndAtTheWindowsTheGameLacks()
        {
            using var game = Enter();
            // The discount store opens only once the charge catalogue has come over HTTP.
            Assert.True(game.WaitFor(() => ChargeComponent.Instance.GameChargeModel != null));
            // Printed gathers the output of these commands. Each shortcut whose window is not
            // loaded prints a "no window loaded for" line. The menu is reopened between its
            // entries.
            string printed = game.Printed("click " + W + "Down/Gold/AddBtn", "click " + W + "MidRight/ZheKouLiBao/ZheKouLiBaoBtn", "click " + W + "MidRight/HuanLeDuoBao/HuanLeDuoBaoBtn",
                    "click " + W + "UpLeft/MenuBtn/Menu/Setting", "click " + W + "UpLeft/MenuBtn", "click " + W + "UpLeft/MenuBtn/Menu/Help", "click " + W + "UpLeft/MenuBtn",
                    "click " + W + "UpLeft/MenuBtn/Menu/Exit", "click " + W + "ExitInfo/ChaoZhiShouChong/ChaoZhiShouChongBtn", "click " + W + "ExitInfo/FuLi/FuLiBtn");
            foreach (string win in new[] { "Win_Shop", "Win_DiscountStore", "Win_BlindBox", "Win_Setting", "Win_Help", "Win_FirstCharge", "Win_FuLi" })
            {
                Assert.True(printed.Contains("no window loaded for " + win), win + " in " + printed);
            }
            // The red-diamond AddBtn opens Window_Exchange, which shows the current 20.
            game.Run("click " + W + "Down/RedDiamond/AddBtn", "wait 0.2");
            Assert.Contains("Window_Exchange/Shop/RedDiamondButton/num: 20", game.Show());
        }

        /// <summary>
        /// Exiting with a plane on screen and auto-fire on sends Actor_ExitMapRefresh and returns
        /// to the lobby. It also leaves no planes and no bullets.
        /// </summary>
        [Fact]
        public void ExitLeavesTheMapClearsPlanesAndBulletsAndReturnsToTheLobby()
        {
            using var game = Enter();
            AddPlane(game, "p9");
            game.Run("click " + W + "MidRight/AutoAttackBtn", "click " + W + "UpLeft/MenuBtn/Menu/Exit", "wait 0.5");
            game.Run("click " + W + "ExitInfo/ExitBtn");

            Assert.NotEmpty(game.WaitReceived("Actor_ExitMapRefresh"));
            Assert.True(game.Shows("Window_LobbyMenu/HongBaoButton [Button]"));
            Assert.False(Shown(W.TrimEnd('/')));
            Assert.Empty(Planes);
            Assert.Equal(0, Bullets);
        }
    }
}
