/*
 * Drives the game through a GameSession running the skin.json scenario and checks the skin window,
 * the single-skin window for 1001 and the lucky-draw window. The tests look at the rendered UI
 * text returned by Show, at the requests the scenario server received, and at the replies the
 * server pushes afterwards. Every test first enters the battle and opens the skin list through
 * OpenSkins. It then clicks on-screen paths and waits on the shown text or on request counts,
 * because replies arrive asynchronously.
 */
using System;
using System.IO;
using BDFramework.UI;
using ETHotfix;
using Xunit;

namespace Hotfix.Tests
{
    public class SkinTests
    {
        /// <summary>
        /// This is the path prefix of each skin row in the skin window's scroll list. Row names
        /// such as Skin1003 or the bare Skin follow it.
        /// </summary>
        private const string Rows = "Window_Skin/ScrollView/Viewport/Content/";

        /// <summary>Enters the battle from the lobby and opens the skins from the battle menu.</summary>
        private static GameSession OpenSkins()
        {
            var game = new GameSession("skin.json");
            game.Run("click Window_LobbyMenu/HongBaoButton", "wait 1", "click Window_Game/UpLeft/MenuBtn/Menu/Skin");
            // The Skin1003 expiry row appears only once the server's skin list has been applied,
            // so callers get a filled window.
            game.WaitFor(() => game.Show("Window_Skin").Contains("Skin1003/Time"));
            return game;
        }


        [Fact]
        public void SkinWindowMarksTheEquippedSkinAndEquipSendsTheSkin()
        {
            using var game = OpenSkins();
            string shown = game.Show("Window_Skin");

            // Opening the window sends exactly one skin-list request.
            Assert.Single(game.Received("Actor_GetUserSkin"));
            Assert.Contains(Rows + "Skin1003/Time: 有效期：2098-05-05 00:00:00", shown);
            // The equipped skin 1003 shows no equip button.
            Assert.DoesNotContain(Rows + "Skin1003/BtnEquip", shown);
            Assert.Contains(Rows + "Skin/Time: 有效期：永久", shown);
            Assert.Contains(Rows + "Skin1001/BtnToGet [Button]", shown);

            game.Run("click " + Rows + "Skin/BtnEquip");
            // The default row sends SkinId 0 when it is equipped.
            Assert.Contains("\"SkinId\":0", game.WaitReceived("Actor_PlayerSkinEquip"));
            game.WaitFor(() => game.Show("Tips").Contains("装备成功"));
            Assert.Contains("Tips: 装备成功", game.Show("Tips"));
        }

        [Fact]
        public void AnExpiredEquippedSkinLeavesTheDefaultEquipped()
        {
            using var game = OpenSkins();
            // This pushes a list in which the equipped skin 1003 has already expired, to check how
            // the window treats an expired equipped skin.
            game.Server.Push("Actor_GetUserSkin", "{\"CurrentSkinId\": 1003, \"UserSkinDatas\": [ { \"SkinId\": 1003, \"IsEquiped\": true, \"ExpireTime\": \"2000-01-01 00:00:00\" } ]}");
            game.WaitFor(() => game.Show("Window_Skin").Contains("2000-01-01"));
            string shown = game.Show("Window_Skin");

            // The default row has no equip button, so it stays the equipped one, while the expired
            // 1003 row offers BtnEquip again.
            Assert.DoesNotContain(Rows + "Skin/BtnEquip", shown);
            Assert.Contains(Rows + "Skin1003/Time: 有效期：2000-01-01 00:00:00", shown);
            game.Run("click " + Rows + "Skin1003/BtnEquip");
            Assert.Contains("\"SkinId\":1003", game.WaitReceived("Actor_PlayerSkinEquip"));
        }

        [Fact]
        public void Skin1001ShowsItsExpiryAndBuyHandsTheChargeToThePayWindow()
        {
            using var game = OpenSkins();
            game.Run("click " + Rows + "Skin1001/BtnToGet");
            // The server has answered the window's request before anything is pushed.
            Assert.True(game.WaitFor(() => game.Received("Actor_GetUserSkin").Length == 2));
            // Before any push, skin 1001 has no expiry, so the window shows its "not yet bought"
            // text.
            Assert.True(game.Shows("Window_Skin_1001/CurrentTime: 重复购买时间将叠加，当前到期时间：暂未购买该皮肤"));
            var plane = ETHotfix.Game.Scene.GetComponent<PlayerComponent>().PlayerObj.transform;
            // The player's plane still shows the 1003 model and not the default one while the 1001
            // window is open.
            Assert.True(plane.Find("Spine1003").gameObject.activeSelf);
            Assert.False(plane.Find("Spine").gameObject.activeSelf);
            Assert.True(game.WaitFor(() => ChargeComponent.Instance.IsGetDataSuccess)); // the catalogue comes over HTTP
            // The printed line shows that the buy click tried to open Win_Pay, which has no loaded
            // window in this session.
            Assert.Contains("no window loaded for Win_Pay", game.Printed("click Window_Skin_1001/BuyButton"));

            // After the server pushes an owned 1001 with an expiry, the window's current-expiry
            // text follows it.
            game.Server.Push("Actor_GetUserSkin", "{\"UserSkinDatas\": [ { \"SkinId\": 1001, \"ExpireTime\": \"2099-01-01 00:00:00\" } ]}");
            Assert.True(game.Shows("Window_Skin_1001/CurrentTime: 重复购买时间将叠加，当前到期时间：2099-01-01 00:00:00"));
        }

        [Fact]
        public void AFreeDrawSpinsToTheResultAndAClickWhileSpinningSendsNothing()
        {
            using var game = OpenSkins();
            game.Run("click " + Rows + "Skin1002/BtnToGet");
            game.WaitFor(() => game.Show("Window_LuckyChou").Contains("FreeCount"));
            string shown = game.Show("Window_LuckyChou");

            // With one free draw left, BtnChou1 sends a one-draw request.
            Assert.Contains("Window_LuckyChou/FreeCount: 1", shown);
            Assert.Contains("Window_LuckyChou/List/1/Text: 2.5万", shown);
            Assert.Contains("Window_LuckyChou/List/5/Text: 永久", shown);
            game.Run("click Window_LuckyChou/BtnChou1");
            Assert.Contains("\"Count\":1", game.WaitReceived("Actor_LuckyChouAction"));
            game.Server.Push("Actor_LuckyChouAction", "{\"Count\": 1, \"Index\": 5, \"Items\": [ { \"ItemId\": 1003, \"Num\": 3650 } ]}");
            // After the draw reply the window asks for its draw data again, which gives a second
            // GetLuckyChouData request.
            game.WaitFor(() => game.Received("Actor_GetLuckyChouData").Length == 2);

            // This click comes while the wheel is still spinning to index 5. It must send no
            // second draw request, and no result is shown until the spin ends.
            game.Run("click Window_LuckyChou/BtnChou1", "wait 0.5");
            Assert.Single(game.Received("Actor_LuckyChouAction"));
            Assert.DoesNotContain("Result", game.Show("Window_LuckyChou"));
            game.WaitFor(() => game.Show("Window_LuckyChou").Contains("Result/1/Item/Name"));
            Assert.Contains("Window_LuckyChou/Result/1/Item/Name: 【黑金暴君】", game.Show("Window_LuckyChou"));
        }

        [Fact]
        public void APaidDrawAsksWithTheDiamondCostAndAnErrorReplyShowsItsTip()
        {
            using var game = OpenSkins();
            game.Run("click " + Rows + "Skin1002/BtnToGet");
            game.WaitFor(() => game.Show("Window_LuckyChou").Contains("FreeCount"));

            // The ten-draw button first asks for confirmation, with a cost of 180000 diamonds, and
            // sends nothing until the popout's ON button is clicked.
            game.Run("click Window_LuckyChou/BtnChou10", "wait 0.5");
            Assert.Empty(game.Received("Actor_LuckyChouAction"));
            Assert.Contains("是否消费<color=#C92E14>180000钻石</color>进行十连抽奖吗？", game.Show("Window_Popout"));
            game.Run("click Window_Popout/Popout/ON/ONButton");
            Assert.Contains("\"Count\":10", game.WaitReceived("Actor_LuckyChouAction"));

            // An error reply shows its Message as a tip and leaves the result panel hidden.
            game.Server.Push("Actor_LuckyChouAction", "{\"Error\": 1, \"Message\": \"钻石不足\"}");
            game.WaitFor(() => game.Show("Tips").Contains("钻石不足"));
            Assert.Contains("Tips: 钻石不足", game.Show("Tips"));
            Assert.DoesNotContain("Result", game.Show("Window_LuckyChou"));
        }

        [Fact]
        public void ClosingSkin1001OrTheLuckyDrawShowsTheNextQueuedWindow()
        {
            using var game = OpenSkins();
            // The first-time pop-ups waiting in the queue (whatever queued them before).
            var queue = NoviceComponent.Instance.FirPoputUpQueue;
            // The queue is cleared and refilled so the test alone decides the order: LuckyChou
            // first, then Skin1001.
            queue.Clear();
            queue.Enqueue(WinEnum.Win_LuckyChou);
            queue.Enqueue(WinEnum.Win_Skin1001);
            game.Run("click " + Rows + "Skin1001/BtnToGet", "wait 0.5", "click Window_Skin_1001/BtnClose", "wait 0.5");

            // Show returns an empty string for a window that is not shown. Closing Skin1001 brings
            // up the queued LuckyChou.
            Assert.Equal("", game.Show("Window_Skin_1001"));
            Assert.Contains("Window_LuckyChou/FreeCount: 1", game.Show("Window_LuckyChou"));
            game.Run("click Window_LuckyChou/BtnClose", "wait 0.5");
            Assert.Equal("", game.Show("Window_LuckyChou"));
            Assert.Contains("Window_Skin_1001/CurrentTime", game.Show("Window_Skin_1001"));
            // Both queued windows have been shown, so nothing is left in the queue.
            Assert.Empty(queue);
        }
    }
}
