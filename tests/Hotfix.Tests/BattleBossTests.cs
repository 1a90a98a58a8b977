/*
 * Drives the Map screen's boss round, boss helpers, freeze, second player, ticker, red-packet bar
 * and new-user activity through a GameSession loaded from battleboss.json. Each test enters the
 * map from the lobby, then mixes server pushes, scripted commands (click, wait, touch) and checks.
 * The checks read the shown UI text, the shared Planes table, components of ETHotfix.Game.Scene
 * and the client messages recorded under Received. The small helpers wrap the common steps: a push
 * that must take effect, a new plane, an exact message count and an Image's fill. Every session is
 * disposed through using at the end of its test.
 */
using System;
using System.Linq;
using BDFramework.UFlux;
using ETHotfix;
using Xunit;
using static Hotfix.Tests.GameSession;

namespace Hotfix.Tests
{
    /// <summary>
    /// The Map screen's boss, helper, freeze, second-player, ticker and progress jobs, entered from the lobby's
    /// HongBaoButton (two-player red-packet room, map 2) against battleboss.json.
    /// </summary>
    public class BattleBossTests
    {
        /// <summary>
        /// Every test starts here: a click on the lobby button, then 3 seconds of waiting before
        /// the first push or check.
        /// </summary>
        private static GameSession Enter()
        {
            var game = new GameSession("battleboss.json");
            game.Run("click Window_LobbyMenu/HongBaoButton", "wait 3");
            return game;
        }

        /// <summary>
        /// The assertion message is the message type, so a failing test names the push whose effect
        /// never showed up.
        /// </summary>
        private static void Push(GameSession game, string type, string json, Func<bool> until)
        {
            game.Server.Push(type, json);
            Assert.True(game.WaitFor(until), type);
        }

        /// <summary>
        /// The doubled braces in the interpolated string emit literal JSON braces. For example, id
        /// 3 and "p1" give
        /// {"PlaneId":3,"ObjectId":"p1","PlanePrefab":"Prefabs/Plane/3","Speed":100,"Level":3}. It
        /// has no RouteId, unlike the BattleTests helper. It returns only once Planes holds the
        /// objectId.
        /// </summary>
        private static void AddPlane(GameSession game, int id, string objectId, string prefab = "Prefabs/Plane/3")
        {
            Push(game, "Actor_NewPlane", $"{{\"PlaneId\":{id},\"ObjectId\":\"{objectId}\",\"PlanePrefab\":\"{prefab}\",\"Speed\":100,\"Level\":3}}",
                () => Planes.ContainsKey(objectId));
        }

        /// <summary>
        /// Waits for exactly n recorded messages, not at least n, so a count that has already gone
        /// past n makes it return false.
        /// </summary>
        private static bool Count(GameSession game, string type, int n) => game.WaitFor(() => game.Received(type).Length == n);

        /// <summary>
        /// Looks the path up under UIManager.Inst.UIRoot and reads that node's Image fillAmount,
        /// which Image keeps clamped to 0..1.
        /// </summary>
        private static float Fill(string path) => UIManager.Inst.UIRoot.Find(path).GetComponent<UnityEngine.UI.Image>().fillAmount;

        /// <summary>
        /// Both the card and the other player's freeze stop p1 and later send an Actor_AyncSkill,
        /// which is why the count reaches 3 at the end.
        /// </summary>
        [Fact]
        public void FreezeByCardOrByTheOtherPlayerStopsThePlanesThenSendsItsEnd()
        {
            using var game = Enter();
            AddPlane(game, 3, "p1");

            // The freeze's timings count from the use reply, not from the server's receipt of the freeze.
            game.Run("click Window_Game/MidRight/BingDongBtn");
            // p1 stops only after the client's own freeze takes effect; the waits below then trace
            // the timeline: about 0.5 s frozen with the animation, 2 s in with the image, and near
            // 3.2 s the end.
            Assert.True(game.WaitFor(() => !Planes["p1"].PlaneCore.IsOnMove));
            game.Run("wait 0.5");
            Assert.False(Planes["p1"].PlaneCore.IsOnMove);
            Assert.True(Shown("Window_Game/Skill/BingDong/BingDongAnimation"));
            game.Run("wait 1.5");
            Assert.True(Shown("Window_Game/Skill/BingDong/BingDongImage"));
            // The start report carries SkillState 0 and a Dealy of 3; the matching SkillState 1
            // report follows about 3.2 s after the click, once the freeze is over.
            Assert.Contains("\"SkillId\":102,\"SkillState\":0,\"Dealy\":3", game.WaitReceived("Actor_AyncSkill"));
            game.Run("wait 1.2");
            Assert.True(Count(game, "Actor_AyncSkill", 2));
            Assert.Contains("\"SkillId\":102,\"SkillState\":1", game.Received("Actor_AyncSkill").Last());
            Assert.True(Planes["p1"].PlaneCore.IsOnMove);
            Assert.False(Shown("Window_Game/Skill/BingDong/BingDongImage"));

            // The other player (UserId 20002) freezes for Dealy 2, so after 2.2 s the client has
            // sent its third Actor_AyncSkill and p1 moves again.
            Push(game, "Actor_AyncSkill", "{\"UserId\":20002,\"SkillId\":102,\"SkillState\":0,\"Dealy\":2}", () => !Planes["p1"].PlaneCore.IsOnMove);
            Assert.True(Shown("Window_Game/Skill/BingDong/BingDongAnimation"));
            game.Run("wait 2.2");
            Assert.True(Count(game, "Actor_AyncSkill", 3));
            Assert.True(Planes["p1"].PlaneCore.IsOnMove);
        }

        /// <summary>
        /// The end time is one hour and 30 seconds ahead. The margin keeps the remaining time at 1
        /// hour 0 minutes while the test runs, so the panel shows 1时0分 rather than 0时59分.
        /// MonsterVariationHp 800 of MonsterHp 1000 shows as 80.00%, and PerTime 60 shows as 60. It
        /// uses Server.Push directly and then waits for the Boss panel.
        /// </summary>
        private static void StartBossRound(GameSession game)
        {
            string end = DateTime.Now.AddHours(1).AddSeconds(30).ToString("yyyy-MM-dd HH:mm:ss");
            game.Server.Push("Actor_AttackMonster", "{\"PlaneObjectId\":\"b0\",\"UserId\":20002,\"MonsterId\":1000,\"MonsterHp\":1000,"
                + $"\"MonsterVariationHp\":800,\"PerTime\":60,\"TotalRunTime\":\"{end}\",\"RedDiamond\":125000}}");
            Assert.True(game.WaitFor(() => Shown("Window_Game/Boss")));
        }

        [Fact]
        public void BossHitStartsTheRoundWithRankAndBoxesAndItsEndRemovesTheBoss()
        {
            using var game = Enter();
            StartBossRound(game);
            game.Run("wait 0.5");
            string boss = game.Show("Window_Game/Boss");
            Assert.Contains("Boss/Hp/Name: 深渊恐惧Lv???", boss);
            Assert.Contains("Boss/Hp/Value: 80.00%", boss);
            Assert.Contains("Boss/Icon/TotalTime/Time: 1时0分", boss);
            Assert.Contains("Boss/Time/Time: 60", boss);
            // Starting the round sends exactly one Actor_GetRank; the rank panel is filled from
            // battleboss.json's answer.
            Assert.Single(game.Received("Actor_GetRank"));
            string rank = game.Show("Window_Game/MidLeft/RankInfo");
            Assert.Contains("Content/ItemPrefab_0/Name: 甲", rank);
            Assert.Contains("Content/ItemPrefab_0/Text: 12.35万", rank);
            Assert.DoesNotContain("丙", rank);
            Assert.Contains("RankInfo/Self/Seat/Text: 4", rank);
            Assert.Contains("RankInfo/RewardText: 12万", rank);
            // MidLeft/Btn1 is missing while the boss round runs and comes back at the end of this
            // test, after the boss plane is removed.
            Assert.DoesNotContain("MidLeft/Btn1", game.Show("Window_Game/MidLeft"));

            AddPlane(game, 1000, "boss1", "Prefabs/Plane/worldboss1");
            // Builds a one-kill report by user 10001 that carries the new variation HP and a drop
            // of item 1. For example, drop(700, 3000) brings the bar to 70.00% and adds a box
            // button named 3000.
            Func<int, int, string> drop = (hp, num) => "{\"PlaneObjectId\":\"boss1\",\"UserId\":10001,\"MonsterId\":1000,\"IsOneKill\":true,"
                + $"\"MonsterVariationHp\":{hp},\"DropItems\":[{{\"ItemId\":1,\"Num\":{num}}}]}}";
            Push(game, "Actor_AttackMonster", drop(700, 3000), () => game.Show("Window_Game/Boss/Box").Contains("Box/3000 [Button]"));
            Assert.Contains("Boss/Hp/Value: 70.00%", game.Show("Window_Game/Boss"));
            // Each kill report also refreshes the rank, so a second Actor_GetRank goes out.
            Assert.True(Count(game, "Actor_GetRank", 2));
            // Clicking the box collects its gold and removes the box.
            game.Run("click Window_Game/Boss/Box/3000", "wait 0.2");
            Assert.Contains("ItemGet: 获得 金币x3000", game.Show());
            Assert.DoesNotContain("Box/3000", game.Show("Window_Game/Boss/Box"));

            Push(game, "Actor_AttackMonster", drop(600, 4000), () => game.Show("Window_Game/Boss/Box").Contains("Box/4000"));
            game.Run("wait 2");
            // Removing the boss plane hides the Boss panel. The 4000 box, never clicked, is still
            // granted: its ItemGet appears without a click.
            Push(game, "Actor_PlaneOutOrDie", "{\"ObjectId\":\"boss1\"}", () => !Shown("Window_Game/Boss"));
            Assert.False(Planes.ContainsKey("boss1"));
            Assert.Contains("ItemGet: 获得 金币x4000", game.Show());
            Assert.Contains("MidLeft/Btn1 [Button]", game.Show("Window_Game/MidLeft"));
        }

        /// <summary>
        /// Only BossId 1000, the round's monster, changes the bar: 500/1000 shows 50.00%, while the
        /// later push for 1001 leaves it unchanged.
        /// </summary>
        [Fact]
        public void BossHpUpdateRefreshesOnlyTheCurrentBoss()
        {
            using var game = Enter();
            StartBossRound(game);

            Push(game, "Actor_WorldBossHpUpdate", "{\"BossId\":1000,\"CurrentHp\":500,\"MaxHp\":1000}",
                () => game.Show("Window_Game/Boss/Hp").Contains("Value: 50.00%"));
            game.Server.Push("Actor_WorldBossHpUpdate", "{\"BossId\":1001,\"CurrentHp\":100,\"MaxHp\":1000}");
            game.Run("wait 0.5");
            Assert.Contains("Boss/Hp/Value: 50.00%", game.Show("Window_Game/Boss/Hp"));
        }

        /// <summary>
        /// Btn2's helper needs VIP2, which this session's user lacks, so the click gives only a tip
        /// and no confirmation popout.
        /// </summary>
        [Fact]
        public void BossHelperAboveTheVipIsRefused()
        {
            using var game = Enter();
            game.Run("click Window_Game/MidLeft/Btn2", "wait 0.2");

            Assert.Contains("Tips: 该伙伴需要VIP2才能支援哦！", game.Show());
            Assert.False(Shown("Window_Popout"));
        }

        /// <summary>
        /// Btn1 opens a popout whose ON button sends Actor_GameBossHelp with BossHelpId 1. Then
        /// 8888 gold is shown and every plane is gone. A pushed reply with an Error shows its
        /// Message as a tip.
        /// </summary>
        [Fact]
        public void BossHelperClearsThePlanesAndShowsTheGoldOrTheErrorTip()
        {
            using var game = Enter();
            AddPlane(game, 3, "p1");
            game.Run("click Window_Game/MidLeft/Btn1", "click Window_Popout/Popout/ON/ONButton");

            Assert.Contains("\"BossHelpId\":1", game.WaitReceived("Actor_GameBossHelp"));
            Assert.True(game.Shows("ItemGet: 获得 金币x8888"));
            Assert.Empty(Planes);

            Push(game, "Actor_GameBossHelp", "{\"Error\":200,\"Message\":\"召唤失败\"}", () => game.Show().Contains("Tips: 召唤失败"));
        }

        /// <summary>
        /// The plane with id 2001 and the GoldBaoZhu prefab is on screen with its own banner entry
        /// (2001, not 2000) 6.2 s after it arrives. Three seconds later the whole Window_PlaneIn is
        /// hidden.
        /// </summary>
        [Fact]
        public void SpecialPlaneShowsItsBannerForThreeSeconds()
        {
            using var game = Enter();
            AddPlane(game, 2001, "s1", "Prefabs/Plane/GoldBaoZhu");
            game.Run("wait 6.2");

            Assert.True(Shown("Window_PlaneIn/Plane/2001"));
            Assert.False(Shown("Window_PlaneIn/Plane/2000"));
            game.Run("wait 3");
            Assert.False(Shown("Window_PlaneIn"));
        }

        /// <summary>
        /// The first message is pushed without waiting, and only the second is awaited. By then the
        /// first has had its chance, and it never appears anywhere on screen. The shown one sits in
        /// a cloned Text and is gone after 8 seconds.
        /// </summary>
        [Fact]
        public void TickerScrollsTheAnnouncementButNotTheMiniGameOnes()
        {
            using var game = Enter();
            game.Server.Push("Actor_GlobalMessage", "{\"Info\":\"翻翻乐大奖\"}");
            Push(game, "Actor_GlobalMessage", "{\"Info\":\"玩家甲击落了世界BOSS\"}", () => game.Show().Contains("击落"));

            string ticker = game.Show("Window_Game/UpLeft/MenuBtn/GlobalMessage");
            Assert.Contains("GlobalMessage/Bg/Text(Clone): 玩家甲击落了世界BOSS", ticker);
            Assert.DoesNotContain("翻翻乐", game.Show());
            game.Run("wait 8");
            Assert.False(Shown("Window_Game/UpLeft/MenuBtn/GlobalMessage"));
        }

        /// <summary>
        /// TotalFireCount 198 shows 2 shots remaining, so the reward comes at 200, and the bar fill
        /// is 198/200 = 0.99. With a plane present, holding the finger down takes the count to 199
        /// and then 200. At 200 the text offers the reward, a second progress request goes out and
        /// the fill is 1.
        /// </summary>
        [Fact]
        public void RedPacketBarCountsDownTheShotsToTheReward()
        {
            using var game = Enter();
            Push(game, "Actor_GetRedPocketProgressEx", "{\"TotalFireCount\":198}", () => game.Show().Contains("Text/Image/Text: 还差2炮"));
            Assert.Equal(0.99f, Fill("Window_Game/MidLeft/RedPocketProgressBar/Image"));
            AddPlane(game, 3, "p1");
            game.Run("touch down");

            Assert.True(game.Shows("RedPocketProgressBar/Text/Image/Text: 还差1炮"));
            Assert.True(game.Shows("RedPocketProgressBar/Text/Image/Text: 可领取红钻"));
            Assert.True(Count(game, "Actor_GetRedPocketProgressEx", 2));
            Assert.Equal(1f, Fill("Window_Game/MidLeft/RedPocketProgressBar/Image"));
        }

        /// <summary>
        /// Level, text and 25% come from the scenario's activity data, and the bar fill matches at
        /// 0.25. The reward notify shows a tip, asks for the activity again and shows the Click
        /// node.
        /// </summary>
        [Fact]
        public void NewUserActivityShowsItsLevelAndTheNotifyAsksAgain()
        {
            using var game = Enter();
            string activity = game.Show("Window_Game/NewUserActivity");
            Assert.Contains("NewUserActivity/Lv: Lv.2", activity);
            Assert.Contains("NewUserActivity/Text: 红包5元", activity);
            Assert.Contains("NewUserActivity/Percent: 25%", activity);
            Assert.Equal(0.25f, Fill("Window_Game/NewUserActivity/ExpBar/Fill"));

            Push(game, "Actor_NewUserActivityRewardNotify", "{\"HasRedPacket\":true}", () => game.Show().Contains("Tips: 机长,你的活动等级提升啦！"));
            Assert.True(Count(game, "Actor_GetNewUserActivity", 2));
            Assert.True(Shown("Window_Game/NewUserActivity/Click"));
        }

        /// <summary>
        /// UserState values here follow the client's own reports in BattleTests: 2 while firing, 3
        /// when stopped. Pushed for player 2, state 0 creates PlayerObj2, 2 starts bullets and 3
        /// stops them, while state 1 removes the object.
        /// </summary>
        [Fact]
        public void SecondPlayerComesMovesFiresAndLeaves()
        {
            using var game = Enter();
            var players = ETHotfix.Game.Scene.GetComponent<PlayerComponent>();
            var bullets = ETHotfix.Game.Scene.GetComponent<FireComponent>().BulletGameObject;
            Push(game, "Actor_AyncUserInfo", "{\"UserId\":20002,\"UserState\":0}", () => players.PlayerObj2 != null);
            Assert.True(players.PlayerObj2.activeSelf);
            // When the second player arrives, the client reports its own plane's position, 0 and
            // -2.5.
            Assert.Contains("\"LocationX\":0,\"LocationY\":-2.5", game.WaitReceived("Actor_AyncLocation"));

            Push(game, "Actor_AyncLocation", "{\"UserId\":20002,\"LocationX\":1.5,\"LocationY\":-1}", () => players.PlayerObj2.transform.localPosition.x == 1.5f);
            Push(game, "Actor_AyncUserInfo", "{\"UserId\":20002,\"UserState\":2}", () => bullets.Values.Any(b => b.UserId == 0));
            Push(game, "Actor_AyncUserInfo", "{\"UserId\":20002,\"UserState\":3}", () => !players.Player2Fire);
            game.Run("wait 1.5");
            // The bullet count taken 1.5 s after the stop is the same another 1.5 s later.
            int fired = bullets.Count;
            game.Run("wait 1.5");
            Assert.Equal(fired, bullets.Count);

            // the finger drags our plane only: its new place goes to the server
            game.Run("touch down", "touch move -1 0", "wait 0.2", "touch up");
            // Dragging by -1 on x moves our plane from 0 to -1, and that position is sent. Player
            // 2's object stays where its last pushed location put it.
            Assert.True(game.WaitFor(() => game.Received("Actor_AyncLocation").Last().Contains("\"LocationX\":-1,\"LocationY\":-2.5")));
            Assert.Equal(new UnityEngine.Vector3(1.5f, -1, 0), players.PlayerObj2.transform.localPosition);

            Push(game, "Actor_AyncUserInfo", "{\"UserId\":20002,\"UserState\":1}", () => players.PlayerObj2 == null);
        }

        /// <summary>
        /// Turns on every multiplier at once: player 2 with the two skill flags (101 and 103) and
        /// firing, our own touch with item 103's IsQiShe, and our finger down. The combined stream
        /// reaches the 30-bullet pool.
        /// </summary>
        [Fact]
        public void BulletsOverThePoolsCapacityRecycleTheOldestAndLeaveNoEntryBehind()
        {
            using var game = Enter();
            var bullets = ETHotfix.Game.Scene.GetComponent<FireComponent>().BulletGameObject;
            Push(game, "Actor_AyncUserInfo", "{\"UserId\":20002,\"UserState\":0}", () => ETHotfix.Game.Scene.GetComponent<PlayerComponent>().PlayerObj2 != null);
            Push(game, "Actor_AyncSkill", "{\"UserId\":20002,\"SkillId\":101}", () => ETHotfix.Game.Scene.GetComponent<PlayerComponent>().Player2IsKuangBao);
            Push(game, "Actor_AyncSkill", "{\"UserId\":20002,\"SkillId\":103}", () => ETHotfix.Game.Scene.GetComponent<PlayerComponent>().Player2IsQiShe);
            Push(game, "Actor_UseItem", "{\"ItemId\":103,\"Value\":10}", () => ETHotfix.Game.Scene.GetComponent<LeanTouchComponent>().IsQiShe);
            game.Server.Push("Actor_AyncUserInfo", "{\"UserId\":20002,\"UserState\":2}");
            game.Run("touch down");

            // the pool of 30 is full: each new bullet takes the oldest one still flying
            Assert.True(game.WaitFor(() => bullets.Count >= 30));
            game.Run("wait 1");
            Push(game, "Actor_AyncUserInfo", "{\"UserId\":20002,\"UserState\":3}", () => !ETHotfix.Game.Scene.GetComponent<PlayerComponent>().Player2Fire);
            game.Run("touch up", "wait 2");
            // Once both players stop and 2 s pass, the bullet table is empty: recycled bullets
            // leave no stale entries.
            Assert.Empty(bullets);
        }

        /// <summary>
        /// The relief push switches auto-fire off in the UI and makes the client report UserState
        /// 3, stopped firing.
        /// </summary>
        [Fact]
        public void ReliefTurnsAutoFireOff()
        {
            using var game = Enter();
            game.Run("click Window_Game/MidRight/AutoAttackBtn", "wait 0.2");
            Assert.True(Shown("Window_Game/MidRight/AutoAttackBtn/Open"));

            Push(game, "Actor_ReliefRewardInfo", "{}", () => !Shown("Window_Game/MidRight/AutoAttackBtn/Open"));
            Assert.True(game.WaitFor(() => game.Received("Actor_AyncUserInfo").Last().Contains("\"UserState\":3")));
        }
    }
}
