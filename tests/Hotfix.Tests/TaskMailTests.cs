/*
 * Covers the task window and the mail window of the taskmail.json scenario: their rows, liveness
 * counters and boxes, claim requests, error tips and the lobby's mail dot. Open logs in, clicks a
 * lobby button and waits for the first list row. Each test then clicks on-screen paths, checks the
 * JSON of the requests the server received, and checks the shown text or the visibility given by
 * the statically imported Shown. Server pushes stand in for later replies, such as error answers
 * or a changed mail list.
 */
using BDFramework.UFlux;
using ETHotfix;
using Xunit;
using static Hotfix.Tests.GameSession;

namespace Hotfix.Tests
{
    public class TaskMailTests
    {
        /// <summary>
        /// These are the path prefixes of the task rows and the mail rows. The row index follows
        /// them, as in ItemPrefab_0.
        /// </summary>
        private const string Row = "Window_Task/ScrollView/Viewport/Content/ItemPrefab_";
        private const string Mail = "Window_Email/ScrollView/Viewport/Content/ItemPrefab_";

        /// <summary>Logs in and opens the tasks or the mail from the lobby, until the server's list fills it.</summary>
        private static GameSession Open(string button)
        {
            var game = new GameSession("taskmail.json");
            game.Run("click Window_LobbyMenu/" + button);
            // The path is shared by both windows, so waiting on row 0 works for tasks and mail
            // alike.
            Assert.True(game.Shows("/ScrollView/Viewport/Content/ItemPrefab_0/"));
            return game;
        }

        [Fact]
        public void OpeningTasksFillsTheRowsTheLivenessAndTheBoxes()
        {
            using var game = Open("TaskButton");
            string shown = game.Show("Window_Task");

            Assert.Single(game.Received("Actor_GetUserTask"));
            Assert.Contains(Row + "0/Title: 击落敌机", shown);
            // Row 0 is half done at 4 of 10, so it offers BtnGotoFinish; row 1 offers BtnGet; row
            // 2 is already claimed.
            Assert.Contains(Row + "0/Count: 4 / 10", shown);
            Assert.Contains(Row + "0/BtnGotoFinish [Button]", shown);
            Assert.Contains(Row + "1/BtnGet [Button]", shown);
            Assert.DoesNotContain(Row + "2/BtnGet", shown);
            Assert.True(Shown(Row + "2/HasFinished"));
            Assert.Contains("Window_Task/Up/Day/DayLiveness: 60", shown);
            // A daily liveness of 60 shows as a fill of 0.4 on the scrollbar handle, compared to
            // three decimal places.
            Assert.Equal(0.4f, UIManager.Inst.UIRoot.Find("Window_Task/Up/Day/LivenessScrollbar/Handle").GetComponent<UnityEngine.UI.Image>().fillAmount, 3);
            Assert.Contains("Window_Task/Up/Day/Boxs/3/Liveness: 80", shown);
            // Box 1 is already opened and box 2 is lit as claimable; box 3, at 80 liveness, is
            // above 60 and not lit.
            Assert.True(Shown("Window_Task/Up/Day/Boxs/1/OpenedBox") && Shown("Window_Task/Up/Day/Boxs/2/Light"));
            Assert.False(Shown("Window_Task/Up/Day/Boxs/3/Light"));
            Assert.Contains("Window_Task/Up/Week/WeekLiveness: 200", shown);
            Assert.Contains("Window_Task/Up/Week/Reward/2/Text: 600", shown);
            // Only week reward 2 shows as taken.
            Assert.True(Shown("Window_Task/Up/Week/Reward/2/IsGet") && !Shown("Window_Task/Up/Week/Reward/1/IsGet"));
        }

        [Fact]
        public void BtnGetClaimsTheTaskAndAnErrorReplyTips()
        {
            using var game = Open("TaskButton");
            game.Run("click " + Row + "1/BtnGet");

            // Row 1 claims the task with TaskId 2.
            Assert.Contains("\"TaskId\":2", game.WaitReceived("Actor_FinishTask"));
            Assert.True(game.Shows("ItemGet: 获得 金币x500，活跃度x10"));
            string shown = game.Show();
            // The reward's liveness of 10 lifts the day from 60 to 70 and the week from 200 to
            // 210, and row 1 loses its BtnGet.
            Assert.Contains("Window_Task/Up/Day/DayLiveness: 70", shown);
            Assert.Contains("Window_Task/Up/Week/WeekLiveness: 210", shown);
            Assert.DoesNotContain(Row + "1/BtnGet", shown);

            // A pushed error reply for a task shows its Message as a tip.
            game.Server.Push("Actor_FinishTask", "{\"TaskId\": 1, \"Error\": 1, \"Message\": \"任务尚未完成\"}");
            Assert.True(game.Shows("Tips: 任务尚未完成"));
        }

        [Fact]
        public void BtnOnKeyGetShowsWhatWasGotAndAsksForTheListAgain()
        {
            using var game = Open("TaskButton");
            game.Run("click Window_Task/BtnOnKeyGet");

            // The one-key reply shows the summed rewards, 700 gold and 20 liveness, and the window
            // then asks for the task list again.
            Assert.True(game.Shows("ItemGet: 获得 金币x700，活跃度x20"));
            Assert.Single(game.Received("Actor_OnkeyGetTaskReward"));
            Assert.True(game.WaitFor(() => game.Received("Actor_GetUserTask").Length == 2));
        }

        [Fact]
        public void LivenessBoxesAskForTheirRewardAndTheReplyOpensTheBox()
        {
            using var game = Open("TaskButton");
            // The week box is clicked before the day box, so the two requests arrive in that
            // order: week index 1 first, then day index 2.
            game.Run("click Window_Task/Up/Week/Reward/1/BtnBaoxiang", "click Window_Task/Up/Day/Boxs/2/LockedBox");

            Assert.True(game.Shows("ItemGet: 获得 金币x3000"));
            Assert.True(game.WaitFor(() => game.Received("Actor_GetLivenessReward").Length == 2));
            string[] sent = game.Received("Actor_GetLivenessReward");
            Assert.Contains("\"Index\":1,\"IsWeek\":true", sent[0]);
            Assert.Contains("\"Index\":2,\"IsWeek\":false", sent[1]);
            // The day box's reply swaps LockedBox for OpenedBox.
            Assert.True(Shown("Window_Task/Up/Day/Boxs/2/OpenedBox"));
            Assert.DoesNotContain("Boxs/2/LockedBox", game.Show());
        }

        [Fact]
        public void GotoFinishOpensFuLiOrShopOrGoesToTheMap()
        {
            using var game = Open("TaskButton");
            // Row 3 tries to open Win_FuLi. The task window is reopened before row 4, which tries
            // to open Win_Shop. The printed lines show both attempts.
            string printed = game.Printed("click " + Row + "3/BtnGotoFinish", "click Window_LobbyMenu/TaskButton", "wait 0.5", "click " + Row + "4/BtnGotoFinish");
            Assert.Contains("no window loaded for Win_FuLi", printed);
            Assert.Contains("no window loaded for Win_Shop", printed);
            // Neither of those rows starts a map.
            Assert.Empty(game.Received("Actor_StartMapRefresh"));

            game.Run("click Window_LobbyMenu/TaskButton", "wait 0.5", "click " + Row + "0/BtnGotoFinish", "wait 0.2");
            // Row 0 starts a map refresh with MapType 2 and MaxCount 1, and the task window gives
            // way to the game screen.
            Assert.Contains("\"MapType\":2,\"MaxCount\":1", game.WaitReceived("Actor_StartMapRefresh"));
            Assert.Contains("Window_Game/Down/Gold/Num", game.Show());
            Assert.DoesNotContain("Window_Task", game.Show());
        }

        [Fact]
        public void OpeningMailListsItTipsTheUnreadAndTheRedPointFollows()
        {
            using var game = Open("MailButton");
            string shown = game.Show();

            Assert.Single(game.Received("Actor_GetUserMail"));
            Assert.Contains(Mail + "0/TextName: [系统]每日补偿", shown);
            Assert.Contains(Mail + "0/TextTime: 2024-05-01 10:00", shown);
            Assert.Contains(Mail + "1/TextName: [玩家]你好", shown);
            // One mail is unread, so opening the list tips the count and the lobby's mail button
            // shows its red point.
            Assert.Contains("Tips: 你有1封未读邮件", shown);
            Assert.True(Shown("Window_LobbyMenu/MailButton/TipsNotice"));

            // After a push in which every mail is read and claimed, the red point goes away.
            game.Server.Push("Actor_GetUserMail", "{\"UserMails\": [ { \"MailId\": 11, \"Title\": \"每日补偿\", \"Gold\": 800, \"IsGet\": true, \"IsRead\": true } ]}");
            Assert.True(game.WaitFor(() => !Shown("Window_LobbyMenu/MailButton/TipsNotice")));
        }

        [Fact]
        public void AFirstMailListWithEverythingReadHidesTheLobbysMailDot()
        {
            using var game = new GameSession("taskmail.json");
            // The dot is already shown after login, before the mail window is ever opened, and an
            // all-read list hides it.
            Assert.True(Shown("Window_LobbyMenu/MailButton/TipsNotice"));
            game.Server.Push("Actor_GetUserMail", "{\"UserMails\": [ { \"MailId\": 11, \"Gold\": 800, \"IsGet\": true, \"IsRead\": true } ]}");
            Assert.True(game.WaitFor(() => !Shown("Window_LobbyMenu/MailButton/TipsNotice")));
        }

        [Fact]
        public void ClosingAMailWithAnUnclaimedAttachmentClaimsIt()
        {
            using var game = Open("MailButton");
            game.Run("click " + Mail + "1", "wait 0.1");
            // Mail 1 shows the plain close text, while mail 0 below has an unclaimed attachment of
            // 800 gold, so its close button reads as a claim.
            Assert.Contains("Window_Email/MailDetails/BtnClose/Text: 我知道了", game.Show());
            game.Run("click Window_Email/MailDetails/BtnClose", "click " + Mail + "0", "wait 0.1");
            string shown = game.Show("Window_Email/MailDetails");
            Assert.Contains("Description: <color=#ABF911>[系统]每日补偿</color>   请查收", shown);
            Assert.Contains("ScrollViewItems/Viewport/Content/ItemPrefab_0/Text: 800", shown);
            Assert.Contains("Window_Email/MailDetails/BtnClose/Text: 领取奖励", shown);
            // Opening the mail alone sends no claim.
            Assert.Empty(game.Received("Actor_GetUserMailReward"));

            // Closing the mail claims it with MailId 11, shows the reward, and hides the details.
            game.Run("click Window_Email/MailDetails/BtnClose");
            Assert.Contains("\"MailId\":11", game.WaitReceived("Actor_GetUserMailReward"));
            Assert.True(game.Shows("ItemGet: 获得 金币x800，狂暴卡x2"));
            Assert.False(Shown("Window_Email/MailDetails"));
        }

        [Fact]
        public void OneKeyGetAndRemoveSendMailIdMinusOne()
        {
            using var game = Open("MailButton");
            // Both one-key buttons send MailId -1 instead of a single mail's id.
            game.Run("click Window_Email/BtnOnKeyGet", "click Window_Email/BtnOnKeyRemove", "wait 0.2");

            Assert.Contains("\"MailId\":-1", game.WaitReceived("Actor_GetUserMailReward"));
            Assert.Contains("\"MailId\":-1", game.WaitReceived("Actor_RemoveUserMail"));
        }
    }
}
