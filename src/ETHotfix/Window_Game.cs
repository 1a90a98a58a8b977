/*
 * The in-game screen window for a map: it shows currency, the equipped cannon level, item buttons
 * with cooldowns, the world-boss panel, the damage rank, the new-user activity bar, a scrolling
 * global message strip and a fake loading bar. Init runs base.Init, then wires every button and
 * registers listeners on two hubs: ProtoDataListenerServer carries server replies, and
 * CustomDataListenerServer carries client-side flags such as Msg.ChangeBossRound and
 * Msg.AutoAttackChange. Open resets those flags, clears planes and bullets, asks the server for
 * fresh progress data, and starts the loading bar, whose callback begins play. Most requests go
 * out through SessionComponent, and the matching listener redraws the UI when the answer comes
 * back. IsInBoss, BoxGameObjects, GoldLog and the global-message queue are shared between
 * listeners, coroutines and handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BDFramework;
using BDFramework.Attribute;
using BDFramework.DataListener;
using BDFramework.ResourceMgr;
using BDFramework.ScreenView;
using BDFramework.UFlux;
using BDFramework.UI;
using cfg.common;
using Common;
using DG.Tweening;
using ETModel;
using Google.Protobuf.Collections;
using Spine.Unity;
using SuperScrollView;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Events = UnityEngine.Events;
using UIManager = BDFramework.UFlux.UIManager;
using System.Linq;

namespace ETHotfix
{
    /// <summary>
    /// Ties this window to WinEnum.Win_Game and a prefab path, the same enum-keyed pattern this
    /// class uses to open other windows through UIManager.Inst.ShowWindow.
    /// </summary>
    [UI((int)WinEnum.Win_Game, "Windows/UFlux/Game/Window_Game")]
    public class Window_Game : AWindow
    {
        #region ClientActor

        /// <summary>
        /// The menu button toggles its child "Menu" panel, and each menu entry hides that panel
        /// again after acting. Init also scales the y of this button's parent by screen aspect.
        /// </summary>
        [TransformPath("UpLeft/MenuBtn")]
        private Button btnMenu;
        /// <summary>
        /// Gold label, formatted with 万/亿 suffixes by the UpdateGold listener and with a different
        /// threshold in Open. Its transform is also handed to FlyingComponent.CoinTrans.
        /// </summary>
        [TransformPath("Down/Gold/Num")]
        private Text textCoin;
        [TransformPath("Down/RedDiamond/Num")]
        private Text textRedDiamond;
        [TransformPath("Down/Gold/AddBtn")]
        private Button ChargeBtn;
        [TransformPath("Down/RedDiamond/AddBtn")]
        private Button ExchangeBtn;
        /// <summary>
        /// Shows the Level of the equipped cannon multiple. The same object carries a Button that
        /// toggles the "Down/Scroll View" list of cannon levels.
        /// </summary>
        [TransformPath("Down/PaoTaiBeiShu")]
        private Text textPaoTai;
        /// <summary>
        /// Steps the equipped cannon multiple to the entry whose CannonMultipleId is one higher;
        /// btnReducePaoBei does the same one lower.
        /// </summary>
        [TransformPath("Down/AddBtn")]
        private Button btnAddPaoBei;
        [TransformPath("Down/ReduceBtn")]
        private Button btnReducePaoBei;
        /// <summary>
        /// GameInfo1 to GameInfo5 form a five-line feed. GameInfo1 holds the newest line, and each
        /// new line pushes the older ones down by one.
        /// </summary>
        [TransformPath("GameInfo/1/Sum")]
        private Text GameInfo1;
        [TransformPath("GameInfo/2/Sum")]
        private Text GameInfo2;
        [TransformPath("GameInfo/3/Sum")]
        private Text GameInfo3;
        [TransformPath("GameInfo/4/Sum")]
        private Text GameInfo4;
        [TransformPath("GameInfo/5/Sum")]
        private Text GameInfo5;

        /// <summary>
        /// Five entries with index 0 newest, created as all zeros in GoldChangeSet and shifted by
        /// showScore. A zero entry means an empty line.
        /// </summary>
        private List<long> GoldLog;

        /// <summary>
        /// The child "Open" marks auto-attack as on. Its active state is the value published on
        /// Msg.AutoAttackChange.
        /// </summary>
        [TransformPath("MidRight/AutoAttackBtn")]
        private Button AutoAttackBtn;
        /// <summary>
        /// Red-pocket progress button, shown by Open only when MapHelper.CurrentMapId is 2.
        /// </summary>
        [TransformPath("MidLeft/RedPocketProgressBar")]
        private Button btnRedPocket;
        /// <summary>
        /// Its fillAmount is the fire count divided by 200, clamped to full once the count reaches
        /// 200.
        /// </summary>
        [TransformPath("MidLeft/RedPocketProgressBar/Image")]
        private Image RedPocketProgress;

        #endregion

        #region SceneChange


        /// <summary>
        /// Each of the four item groups (KuangBao, BingDong, SuoDing, QiShe) has a button, a count
        /// label refreshed from BagComponent, and a cooldown overlay. OnCoolDownCtrl drains that
        /// overlay's fillAmount and writes the remaining seconds to its Time label.
        /// </summary>
        [TransformPath("MidRight/KuangBaoBtn")]
        public Button KuangBaoBtn;
        [TransformPath("MidRight/KuangBaoBtn/Num")]
        public Text KuangBaoItemCountText;
        [TransformPath("MidRight/KuangBaoBtn/CoolDownTime")]
        public Image KuangBaoCoolDownTimeImage;
        [TransformPath("MidRight/KuangBaoBtn/CoolDownTime/Time")]
        public Text KuangBaoCoolDownTimeText;
        [TransformPath("MidRight/BingDongBtn")]
        public Button BingDongBtn;
        [TransformPath("MidRight/BingDongBtn/Num")]
        public Text BingDongItemCountText;
        [TransformPath("MidRight/BingDongBtn/CoolDownTime")]
        public Image BingDongCoolDownTimeImage;
        [TransformPath("MidRight/BingDongBtn/CoolDownTime/Time")]
        public Text BingDongCoolDownTimeText;
        [TransformPath("MidRight/SuoDingBtn")]
        public Button SuoDingBtn;
        [TransformPath("MidRight/SuoDingBtn/Num")]
        public Text SuoDingItemCountText;
        [TransformPath("MidRight/SuoDingBtn/CoolDownTime")]
        public Image SuoDingCoolDownTimeImage;
        [TransformPath("MidRight/SuoDingBtn/CoolDownTime/Time")]
        public Text SuoDingCoolDownTimeText;
        [TransformPath("MidRight/QiSheBtn")]
        public Button QiSheBtn;
        [TransformPath("MidRight/QiSheBtn/Num")]
        public Text QiSheItemCountText;
        [TransformPath("MidRight/QiSheBtn/CoolDownTime")]
        public Image QiSheCoolDownTimeImage;
        [TransformPath("MidRight/QiSheBtn/CoolDownTime/Time")]
        public Text QiSheCoolDownTimeText;

        #endregion

        #region BossRound


        /// <summary>
        /// Boss panel, shown only while the boss round is on. Its y is scaled by screen aspect both
        /// in Init and again on entering a round.
        /// </summary>
        [TransformPath("Boss")]
        private Transform BossTrans;

        /// <summary>
        /// New-user activity panel with level, red-packet amount and an exp bar filled by
        /// SetNewUserActivityInfo. It is hidden during a boss round and once the activity has
        /// expired.
        /// </summary>
        [TransformPath("NewUserActivity")]
        private Transform NewUserActivityTrans;

        /// <summary>
        /// Rank panel that slides between x -215 (closed) and x 127 (open) when btnRank is clicked.
        /// </summary>
        [TransformPath("MidLeft/RankInfo/")]
        private Transform RankInfoTrans;
        /// <summary>
        /// Initialised lazily on the first usable rank data; later refreshes only resize and redraw
        /// it.
        /// </summary>
        [TransformPath("MidLeft/RankInfo/ScrollView")]
        public LoopListView2 loopListView2;
        [TransformPath("MidLeft/RankInfo/Self")]
        private Transform SelfTrans;
        [TransformPath("MidLeft/RankInfo/RewardText")]
        private Text RewardText;
        /// <summary>
        /// Latest Actor_GetRank reply. RefreshRankData reads both the whole list and the player's
        /// own entries from it.
        /// </summary>
        private Actor_GetRank RankData;
        /// <summary>
        /// Entries of RankData.Boss for the current boss only, sorted by damage from highest to
        /// lowest; OnGetItemByIndex indexes into it.
        /// </summary>
        private List<RankData> ShowRanks;
        /// <summary>
        /// Guards the choice between InitListView on the first call and SetListItemCount on later
        /// calls.
        /// </summary>
        private bool _isLoopListViewInit = false;
        /// <summary>
        /// Head-image sprites keyed by photo URL, so each URL is downloaded at most once once it
        /// has been stored.
        /// </summary>
        private Dictionary<string, Sprite> UrlSprites = new Dictionary<string, Sprite>();
        private bool rankIsOpen;

        #endregion

        #region ChangeScene

        /// <summary>
        /// True between entering and leaving a boss round. The two countdown coroutines test it
        /// every second and stop once it turns false.
        /// </summary>
        private bool IsInBoss;
        [TransformPath("MidLeft/RankInfo/RankBtn")]
        private Button btnRank;
        [TransformPath("Boss/HelpBtn")]
        private Button btnBossHelp;

        [TransformPath("ExitInfo")]
        private Transform ExitTrans;

        /// <summary>
        /// Cannon-unlock side panel, slid to x -180 when shown and back to x 0 when hidden.
        /// PaoTaiUnLockBtnIsShow tracks which of the two it is in.
        /// </summary>
        [TransformPath("MidRight/UnLockBtn")]
        private Transform PaoTaiUnLockBtn;

        /// <summary>
        /// Unclaimed boss drop boxes. Each box's GameObject name holds its item count, which is
        /// summed as gold when the round ends.
        /// </summary>
        public List<GameObject> BoxGameObjects;
        private bool PaoTaiUnLockBtnIsShow = false;

        /// <summary>
        /// Fake loading overlay driven by ShowLoading and OnLoading; it is hidden at the end of
        /// Init.
        /// </summary>
        [TransformPath("Loading")]
        private Transform Loading;

        /// <summary>
        /// Id returned by IEnumeratorTool.StartCoroutine for the repeating boss clip, kept so the
        /// clip loop can be stopped when the round ends.
        /// </summary>
        private int CurrentAudioId;
        #endregion

        #region GlobalMessage

        [TransformPath("UpLeft/MenuBtn/GlobalMessage")]
        private Transform GlobalMsgTrans;
        /// <summary>
        /// Template text under "Bg/Text". Every message gets its own copy of it, and the template
        /// itself is never moved.
        /// </summary>
        private Transform GlobalMessageText;
        /// <summary>
        /// Messages that arrive while one is scrolling wait here. The completion callback of the
        /// current message shows them one at a time, oldest first.
        /// </summary>
        private Queue<string> GlobalMessageQueue;
        /// <summary>
        /// True while a message is scrolling. New messages are queued instead of shown while it is
        /// set.
        /// </summary>
        private bool IsInShow;

        #endregion

        #region 活动

        [TransformPath("MidRight/ZheKouLiBao/ZheKouLiBaoBtn")]
        private Button ZheKouLiBaoBtn;
        [TransformPath("MidRight/HuanLeDuoBao/HuanLeDuoBaoBtn")]
        private Button HuanLeDuoBaoBtn;
        #endregion

        #region 冰冻相关
        [TransformPath("Skill/BingDong/BingDongImage")]
        private Transform BingDongImage;
        /// <summary>
        /// Spine animation played for the first 1.5 seconds of a freeze, after which BingDongImage
        /// takes over.
        /// </summary>
        [TransformPath("Skill/BingDong/BingDongAnimation")]
        private SkeletonGraphic BingDongAnimation;
        #endregion

        /// <summary>
        /// Hidden by Init and by Open, and shown again in Open only for VIP 3 and above.
        /// </summary>
        [TransformPath("Down/MoreMiniGame")]
        private Button MoreMiniGameBtn;
        #region 新手任务
        /// <summary>
        /// CurrentLevel, CurrentRedPacket, CurrentExp and NextExp cache the latest activity reply.
        /// CurrentExp is also raised locally by Msg.C2C_UpdateNewUserActivityExp.
        /// </summary>
        private int CurrentLevel;
        private int CurrentRedPacket;
        private long CurrentExp;
        private long NextExp;

        #endregion

        public Window_Game(string path) : base(path) { }

        /// <summary>
        /// Wires every button and listener used by the window. Several handlers reuse helpers such
        /// as PaoTaiInfoInit and ShowGlobalMessage that are defined further down.
        /// </summary>
        public override void Init()
        {
            // Runs before any field is touched, since everything below reads the tagged UI fields.
            base.Init();
            
            BoxGameObjects = new List<GameObject>();
            GlobalMessageQueue = new Queue<string>();
            // Found by name rather than by attribute because it sits under the GlobalMessage
            // object.
            GlobalMessageText = GlobalMsgTrans.Find("Bg/Text");
            GlobalMsgTrans.gameObject.SetActive(false);
            BingDongImage.gameObject.SetActive(false);
            BingDongAnimation.gameObject.SetActive(false);

            // Global messages are only shown while the Map view is current, and messages
            // containing the given text are dropped. If one is already scrolling, the new one
            // waits in the queue.
            DataListenerTools.AddListener<Actor_GlobalMessage>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.GlobalMessage, p =>
            {
                if (!ScreenViewManager.Inst.MainLayer.CheckCurrentView(global::Game.ScreenViewEnum.Map))
                {
                    return;
                }
                if (p.Info.Contains("翻翻乐"))
                {
                    return;
                }
                if (IsInShow)
                {
                    GlobalMessageQueue.Enqueue(p.Info);
                }
                else
                {
                    ShowGlobalMessage(p.Info);
                }
            });
            // Creates GoldLog and registers the kill-gold feed; it must run before showScore can
            // shift GoldLog.
            GoldChangeSet();
            // A successful login reward hides the ZhiShengButton on the unlock panel.
            DataListenerTools.AddListener<Actor_GetLoginReward>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.LoginReward, p =>
            {
                if (p.Error == ErrorCode.ERR_Success)
                {
                    PaoTaiUnLockBtn.transform.Find("ZhiShengButton").gameObject.SetActive(false);
                }
            });
            // Every boss HP update redraws the bar, the percentage and the reward slots from
            // WorldBossComponent.
            DataListenerTools.AddListener<Actor_WorldBossHpUpdate>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.WorldBossHpUpdate, p =>
            {
                RefreshBossUI();
            });
            ChargeBtn.onClick.AddListener(() =>
            {
                UIManager.Inst.ShowWindow(WinEnum.Win_Shop, true);
            });
            ExchangeBtn.onClick.AddListener(() =>
            {
                UIManager.Inst.ShowWindow(WinEnum.Win_Exchange, true);
            });

            // The y is scaled by (screen height / width) / (1334 / 750). At 750x1334 the factor is
            // 1, so y stays 1265; at 1080x2340 the factor is about 1.218, so y is about 1541. The
            // three lines below scale in the same way.
            BossTrans.transform.localPosition = new Vector3(0, 1265 * (Screen.height / (float)Screen.width) / (1334 / 750f), 0);
            NewUserActivityTrans.transform.localPosition = new Vector3(-170, 1250 * (Screen.height / (float)Screen.width) / (1334 / 750f), 0);
            btnMenu.transform.parent.transform.localPosition = new Vector3(btnMenu.transform.parent.localPosition.x, 1092 * (Screen.height / (float)Screen.width) / (1334 / 750f), btnMenu.transform.parent.localPosition.z);
            btnBossHelp.transform.parent.transform.localPosition = new Vector3(btnBossHelp.transform.parent.localPosition.x, 900 * (Screen.height / (float)Screen.width) / (1334 / 750f), btnBossHelp.transform.parent.localPosition.z);
            // Only flips the menu panel; the entries below close it themselves after they act.
            btnMenu.onClick.AddListener(() =>
            {
                var menu = btnMenu.transform.Find("Menu");
                menu.gameObject.SetActive(!menu.gameObject.activeSelf);
            });
            btnMenu.transform.Find("Menu/Setting").GetComponent<Button>().onClick.AddListener(() =>
            {
                UIManager.Inst.ShowWindow(WinEnum.Win_Setting, true);
                btnMenu.transform.Find("Menu").gameObject.SetActive(false);
            });
            btnMenu.transform.Find("Menu/Exit").GetComponent<Button>().onClick.AddListener(() =>
            {
                ExitTrans.gameObject.SetActive(true);
                btnMenu.transform.Find("Menu").gameObject.SetActive(false);
            });
            btnMenu.transform.Find("Menu/Skin").GetComponent<Button>().onClick.AddListener(() =>
            {
                UIManager.Inst.ShowWindow(WinEnum.Win_Skin, true);
                btnMenu.transform.Find("Menu").gameObject.SetActive(false);
            });
            btnMenu.transform.Find("Menu/Help").GetComponent<Button>().onClick.AddListener(() =>
            {
                UIManager.Inst.ShowWindow(WinEnum.Win_Help, true);
                btnMenu.transform.Find("Menu").gameObject.SetActive(false);
            });

            ExitInfoInit();

            // Toggles the cannon list and rebuilds it on every click, so it reflects the latest
            // unlock and equip flags.
            textPaoTai.transform.transform.GetComponent<Button>().onClick.AddListener(() =>
            {
                Transform.Find("Down/Scroll View").gameObject.SetActive(!Transform.Find("Down/Scroll View").gameObject.activeSelf);
                PaoTaiInfoInit(Transform.Find("Down/Scroll View/Viewport/Content"));
            });
            // Registers the unlock-progress listener and the LevelUpBtn and ZhiShengButton
            // handlers.
            PaoTaiLevelUpInfoInit();

            // Below 10000 the raw number is shown; below 100000000 it is divided by 10000 with two
            // decimals and "万"; above that it is divided by 100000000 with "亿". For example,
            // 123456 shows as 12.35万 and 250000000 as 2.50亿.
            DataListenerTools.AddListener(DataListenerServer.GetService("UpdateGold"), Msg.UpdateGold, o =>
            {
                var gold = o as Actor_UpdateUserGold;
                textCoin.text = gold.AllGold < 10000 ? gold.AllGold.ToString() : gold.AllGold < 100000000 ? (gold.AllGold / 10000.0f).ToString("#0.00") + "万" : (gold.AllGold / 100000000.0f).ToString("#0.00") + "亿";
            });
            // Same formatting rule as gold, applied to the red diamond total.
            DataListenerTools.AddListener(DataListenerServer.GetService("UpdateRedDiamond"), Msg.UpdateRedDiamond, o =>
            {
                var redDiamond = o as Actor_UpdateUserRedDiamond;
                textRedDiamond.text = redDiamond.AllRedDiamond < 10000 ? redDiamond.AllRedDiamond.ToString() : redDiamond.AllRedDiamond < 100000000 ? (redDiamond.AllRedDiamond / 10000.0f).ToString("#0.00") + "万" : (redDiamond.AllRedDiamond / 100000000.0f).ToString("#0.00") + "亿";
            });

            // Looks for the entry whose id is one above the equipped one. With none, for example
            // at the top level, nothing happens; a locked entry only shows a tip. Otherwise an
            // equip request is sent, and the label changes only when onEquipCannonMultiple gets
            // the reply.
            btnAddPaoBei.onClick.AddListener(() =>
            {
                CannonMultipleInfo targetInfo = null;
                var info = MapHelper.GetEquipedCannonMultipleInfo();
                foreach (var candidate in MapHelper.CannonMultipleInfos)
                {
                    if (candidate.CannonMultipleId == info.CannonMultipleId + 1)
                    {
                        targetInfo = candidate;
                        break;
                    }
                }
                if (targetInfo != null)
                {
                    if (!targetInfo.IsUnLock)
                    {
                        FlyingComponent.Instance.ShowTips("下个等级炮台尚未解锁，无法切换");
                        return;
                    }
                    SessionComponent.Instance.Session.Send(new Actor_CannonMultipleEquip() { CannonMultipleId = targetInfo.CannonMultipleId });
                }
            });
            // Mirror of the add button, searching for the id one below the equipped one. It shows
            // the same tip text when that entry is locked.
            btnReducePaoBei.onClick.AddListener(() =>
            {
                CannonMultipleInfo targetInfo = null;
                var info = MapHelper.GetEquipedCannonMultipleInfo();
                foreach (var candidate in MapHelper.CannonMultipleInfos)
                {
                    if (candidate.CannonMultipleId == info.CannonMultipleId - 1)
                    {
                        targetInfo = candidate;
                        break;
                    }
                }
                if (targetInfo != null)
                {
                    if (!targetInfo.IsUnLock)
                    {
                        FlyingComponent.Instance.ShowTips("下个等级炮台尚未解锁，无法切换");
                        return;
                    }
                    SessionComponent.Instance.Session.Send(new Actor_CannonMultipleEquip() { CannonMultipleId = targetInfo.CannonMultipleId });
                }
            });
            // Equip and unlock replies update MapHelper.CannonMultipleInfos and then rebuild the
            // cannon list.
            DataListenerTools.AddListener(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.EquipCannonMultiple, onEquipCannonMultiple);
            DataListenerTools.AddListener(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.UnLockCannonMultiple, onUnLockCannonMultipe);

            FlyingComponent.Instance.CoinTrans = textCoin.transform;

            // Flips the Open marker and publishes its new state. As everywhere in this file,
            // AddData comes before SetData on the custom hub.
            AutoAttackBtn.onClick.AddListener(() =>
            {
                var open = AutoAttackBtn.transform.Find("Open");
                open.gameObject.SetActive(!open.gameObject.activeSelf);
                DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.AutoAttackChange);
                DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.AutoAttackChange, open.gameObject.activeSelf);
            });
            // Auto-attack starts off; Open also publishes false.
            AutoAttackBtn.transform.Find("Open").gameObject.SetActive(false);
            // Keeps the marker in step with whoever publishes the flag, such as the FrenzyCard use
            // or the exit flow. CanFire is set only when the flag is true, so publishing false
            // leaves it unchanged.
            DataListenerTools.AddListener(DataListenerComponent.Instance.CustomDataListenerServer, Msg.AutoAttackChange, p =>
            {
                AutoAttackBtn.transform.Find("Open").gameObject.SetActive((bool)p);
                if ((bool)p)
                {
                    Game.Scene.GetComponent<LeanTouchComponent>().CanFire = (bool)p;
                }
            });

            // Both the client-side and the server-side progress messages redraw from
            // RedPacketComponent.Instance.TotalFireCount.
            DataListenerTools.AddListener(DataListenerComponent.Instance.CustomDataListenerServer, Msg.RedPocketProgressClient, o =>
            {
                ShowRedPocketProgressUI();
            });
            DataListenerTools.AddListener(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RedPocketProgressEx, o =>
            {
                ShowRedPocketProgressUI();
            });
            btnRedPocket.onClick.AddListener(OnRedDiamondClick);

            #region 消耗品

            // Stores the whole bag in BagComponent and refreshes the four count labels from it.
            DataListenerTools.AddListener<RepeatedField<ItemInfo>>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AllBagInfo, data =>
             {
                 BagComponent.Instance.ItemInfos = data;
                 Debug.Log("收到背包消息");
                 KuangBaoItemCountText.text = BagComponent.Instance.GetItemNumByItemId(ItemIdType.FrenzyCard).ToString();
                 BingDongItemCountText.text = BagComponent.Instance.GetItemNumByItemId(ItemIdType.FreezeCard).ToString();
                 SuoDingItemCountText.text = BagComponent.Instance.GetItemNumByItemId(ItemIdType.LockCard).ToString();
                 QiSheItemCountText.text = BagComponent.Instance.GetItemNumByItemId(103).ToString();
             }); ;

            // On success it shows the server message and starts a 20-second cooldown for the used
            // item. FrenzyCard also starts KuangBao with data.Value and forces auto-attack on.
            // FreezeCard plays the freeze and sends Actor_AyncSkill with SkillId 102 and the same
            // duration. Every success ends by asking for the bag again; a failure only shows the
            // message.
            DataListenerTools.AddListener<Actor_UseItem>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.UseItem, data =>
            {
                if (data.Error == ErrorCode.ERR_Success)
                {
                    FlyingComponent.Instance.ShowTips(data.Message);
                    if (data.ItemId == ItemIdType.FrenzyCard)
                    {
                        Game.Scene.GetComponent<LeanTouchComponent>().StartKuangBao((int)data.Value);
                        IEnumeratorTool.StartCoroutine(OnCoolDownCtrl(KuangBaoCoolDownTimeImage, KuangBaoCoolDownTimeText, 20));
                        DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.AutoAttackChange);
                        DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.AutoAttackChange, true);
                    }
                    if (data.ItemId == ItemIdType.FreezeCard)
                    {
                        Game.Scene.GetComponent<PlaneComponent>().StartBingDong((int)data.Value);
                        IEnumeratorTool.StartCoroutine(OnCoolDownCtrl(BingDongCoolDownTimeImage, BingDongCoolDownTimeText, 20));
                        BingDongAnimation.gameObject.SetActive(true);
                        BingDongAnimation.AnimationState?.SetAnimation(0, "1", false);
                        IEnumeratorTool.StartCoroutine(OnBingDongAnimation((int)data.Value));
                        // SkillId 102 with SkillState 0 is the pair the AyncSkill listener below
                        // reacts to.
                        Actor_AyncSkill asyncSkill = new Actor_AyncSkill();
                        asyncSkill.SkillId = 102;
                        asyncSkill.SkillState = 0;
                        asyncSkill.Dealy = (int)data.Value;
                        SessionComponent.Instance.Session.Send(asyncSkill);
                    }
                    if (data.ItemId == 103)
                    {
                        Game.Scene.GetComponent<LeanTouchComponent>().StartQiShe((int)data.Value);
                        IEnumeratorTool.StartCoroutine(OnCoolDownCtrl(QiSheCoolDownTimeImage, QiSheCoolDownTimeText, 20));

                    }
                    if (data.ItemId == ItemIdType.LockCard)
                    {
                        IEnumeratorTool.StartCoroutine(OnCoolDownCtrl(SuoDingCoolDownTimeImage, SuoDingCoolDownTimeText, 20));
                    }
                    BagComponent.Instance.GetBagInfos();
                }
                else
                {
                    FlyingComponent.Instance.ShowTips(data.Message);
                }
            });

            // Replays a freeze reported through Msg.AyncSkill using p.Dealy as the duration. It
            // does not start a cooldown or send anything back.
            DataListenerTools.AddListener<Actor_AyncSkill>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AyncSkill, p =>
            {
                if (p.SkillId == 102 && p.SkillState == 0)
                {
                    Game.Scene.GetComponent<PlaneComponent>().StartBingDong(p.Dealy);
                    BingDongAnimation.gameObject.SetActive(true);
                    BingDongAnimation.AnimationState?.SetAnimation(0, "1", false);
                    IEnumeratorTool.StartCoroutine(OnBingDongAnimation(p.Dealy));
                }
            });

            KuangBaoBtn.onClick.AddListener(OnKuangBaoBtnClick);
            BingDongBtn.onClick.AddListener(OnBingDongBtnClick);
            SuoDingBtn.onClick.AddListener(OnSuoDingBtnClick);
            QiSheBtn.onClick.AddListener(OnQiSheBtnClick);
            #endregion

            // True enters a boss round and false leaves it. Open publishes false, so the leave
            // branch also runs on every Open.
            DataListenerTools.AddListener(DataListenerComponent.Instance.CustomDataListenerServer, Msg.ChangeBossRound, p =>
            {
                if ((bool)p)
                {
                    BossTrans.transform.localPosition = new Vector3(0, 1265 * (Screen.height / (float)Screen.width) / (1334 / 750f), 0);
                    IsInBoss = true;
                    // Requests the rank as the round starts; the reply fills the rank list through
                    // RefreshRankData.
                    SessionComponent.Instance.Session.Send(new Actor_GetRank());
                    BossTrans.gameObject.SetActive(true);
                    NewUserActivityTrans.gameObject.SetActive(false);
                    Transform.Find("UpRight/Task").gameObject.SetActive(false);
                    Transform.Find("MidRight/BingDongBtn").gameObject.SetActive(false);
                    Transform.Find("MidLeft/Btn1").gameObject.SetActive(false);
                    Transform.Find("MidLeft/Btn2").gameObject.SetActive(false);
                    Transform.Find("MidLeft/Btn3").gameObject.SetActive(false);
                    Transform.Find("MidLeft/RankInfo").gameObject.SetActive(true);
                    Transform.Find("Boss/HelpBtn").gameObject.SetActive(true);
                    // Sets the boss name and icon and starts both countdowns; those countdowns
                    // read IsInBoss, which is already true at this point.
                    SetBossUI();
                    WorldBossComponent.Instance.IsInBoss = true;
                    SoundComponent.Instance.PlayMusic(
                        "Prefabs/Audio/" + WorldBossComponent.Instance.BossId.ToString() + "bgm", 0, 0.3f, true, false);
                    // Walks backwards because every pass removes the current box from the list it
                    // is walking.
                    for (int i = BoxGameObjects.Count - 1; i >= 0; i--)
                    {
                        GameObject box = BoxGameObjects[i];
                        BoxGameObjects.Remove(box);
                        UnityEngine.Object.DestroyImmediate(box);
                    }
                    SoundComponent.Instance.PlayClip(
                        "Prefabs/Audio/boss" + WorldBossComponent.Instance.BossId.ToString(), 1f);
                    // The clip is played once right away; OnShowAudio then repeats it every 20
                    // seconds while the boss flag stays on.
                    CurrentAudioId = IEnumeratorTool.StartCoroutine(OnShowAudio("Prefabs/Audio/boss" + WorldBossComponent.Instance.BossId.ToString()));
                }
                else
                {
                    IsInBoss = false;
                    BossTrans.gameObject.SetActive(false);
                    NewUserActivityTrans.gameObject.SetActive(true);
                    Transform.Find("UpRight/Task").gameObject.SetActive(false);
                    Transform.Find("MidRight/BingDongBtn").gameObject.SetActive(true);
                    Transform.Find("MidLeft/Btn1").gameObject.SetActive(true);
                    Transform.Find("MidLeft/Btn2").gameObject.SetActive(true);
                    Transform.Find("MidLeft/Btn3").gameObject.SetActive(true);
                    Transform.Find("MidLeft/RankInfo").gameObject.SetActive(false);
                    Transform.Find("Boss/HelpBtn").gameObject.SetActive(false);
                    WorldBossComponent.Instance.IsInBoss = false;
                    SoundComponent.Instance.PlayMusic(
                        "Prefabs/Audio/gamebgm", 0, 0.3f, true, false);
                    // Each unopened box's name is its item count (set when the box is made), so
                    // the names are summed. Boxes named "500" and "300" give one 800-gold notice;
                    // with no boxes nothing is shown.
                    int totalGold = 0;
                    foreach (var box in BoxGameObjects)
                    {
                        totalGold += int.Parse(box.name);
                    }
                    if (totalGold > 0)
                    {
                        ItemGetComponent.Instance.ShowItemGet((int)ItemType.Gold, totalGold, false, false);
                    }

                    // Stops the repeating clip now instead of waiting for its next 20-second
                    // check.
                    IEnumeratorTool.StopCoroutine(CurrentAudioId);
                    for (int i = BoxGameObjects.Count - 1; i >= 0; i--)
                    {
                        GameObject box = BoxGameObjects[i];
                        BoxGameObjects.Remove(box);
                        UnityEngine.Object.DestroyImmediate(box);
                    }
                }
            });

            // Each boss drop can spawn a clickable box for the first DropItems entry and show the
            // first PercentDropItems and KillDropItems entries at once. It then asks for the rank
            // again and redraws the boss bar.
            DataListenerTools.AddListener<Actor_AttackMonster>(DataListenerComponent.Instance.CustomDataListenerServer,
                Msg.BossDrop,
                drop =>
                {
                    if (drop.DropItems.Count > 0)
                    {
                        Transform boxTemplate = Transform.Find("Boss/Box/Base");
                        Transform newgo = GameObject.Instantiate(boxTemplate);
                        newgo.SetParent(boxTemplate.parent);
                        newgo.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                        // The box is placed within ±200 in x and ±300 in y of the hidden "Base"
                        // template.
                        newgo.localPosition = boxTemplate.localPosition + new Vector3(RandomHelper.RandomNumber(-200, 200), RandomHelper.RandomNumber(-300, 300), 0);
                        // Clears any listener the copy brought from the template, so the box runs
                        // only its own handler.
                        newgo.GetComponent<Button>().onClick.RemoveAllListeners();
                        // Copied into locals so the click handler keeps this drop's values.
                        var itemId = drop.DropItems[0].ItemId;
                        var itemNum = drop.DropItems[0].Num;
                        newgo.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            // Taken out of BoxGameObjects before it is destroyed, so the
                            // end-of-round sum never sees a claimed box.
                            BoxGameObjects.Remove(newgo.gameObject);
                            ItemGetComponent.Instance.ShowItemGet(
                                (int)itemId,
                                (int)itemNum, false, false);
                            newgo.gameObject.SetActive(false);
                            UnityEngine.Object.DestroyImmediate(newgo.gameObject);
                        });
                        newgo.gameObject.SetActive(true);
                        // The count stored as the name is what the end-of-round sum parses with
                        // int.Parse.
                        newgo.name = itemNum.ToString();
                        BoxGameObjects.Add(newgo.gameObject);
                    }
                    if (drop.PercentDropItems.Count > 0)
                    {
                        ItemGetComponent.Instance.ShowItemGet(
                            (int)drop.PercentDropItems[0].ItemId,
                            (int)drop.PercentDropItems[0].Num, true, false);
                    }
                    if (drop.KillDropItems.Count > 0)
                    {
                        ItemGetComponent.Instance.ShowItemGet(
                            (int)drop.KillDropItems[0].ItemId,
                            (int)drop.KillDropItems[0].Num, false, true);
                    }
                    SessionComponent.Instance.Session.Send(new Actor_GetRank());
                    RefreshBossUI();
                });

            // Keeps the reply so RefreshRankData and OnGetItemByIndex can read it.
            DataListenerTools.AddListener<Actor_GetRank>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.Rank, p =>
            {
                RankData = p;
                RefreshRankData();
            });
            rankIsOpen = false;
            RankInfoTrans.localPosition = new Vector3(-215, -6, 0);
            btnRank.onClick.AddListener(() =>
            {
                rankIsOpen = !rankIsOpen;
                if (rankIsOpen)
                {
                    RankInfoTrans.localPosition = new Vector3(127, -6, 0);
                }
                else
                {
                    RankInfoTrans.localPosition = new Vector3(-215, -6, 0);
                }
            });
            // Flips the help data panel. When it is being opened, a coroutine closes it again
            // after 5 seconds.
            btnBossHelp.onClick.AddListener(() =>
            {
                var data = btnBossHelp.transform.Find("Data");
                if (!data.gameObject.activeSelf)
                {
                    IEnumeratorTool.StartCoroutine(OnCloseBossHelp(data));
                }
                data.gameObject.SetActive(!data.gameObject.activeSelf);
            });
            // The three helper buttons pass slots 1 to 3 to OnBossHelpBtnClick.
            Transform.Find("MidLeft/Btn1").GetComponent<Button>().onClick.AddListener(() =>
            {
                OnBossHelpBtnClick(1);
            });
            Transform.Find("MidLeft/Btn2").GetComponent<Button>().onClick.AddListener(() =>
            {
                OnBossHelpBtnClick(2);
            });
            Transform.Find("MidLeft/Btn3").GetComponent<Button>().onClick.AddListener(() =>
            {
                OnBossHelpBtnClick(3);
            });
            DataListenerTools.AddListener<Actor_GameBossHelp>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.GameBossHelp, OnBossHelpBtnClickResponse);

            // Toggles the unlock panel. Opening it also starts a 3-second timer that slides it
            // back.
            PaoTaiUnLockBtn.GetComponent<Button>().onClick.AddListener(() =>
            {
                PaoTaiUnLockBtnIsShow = !PaoTaiUnLockBtnIsShow;
                if (!PaoTaiUnLockBtnIsShow)
                {
                    PaoTaiUnLockBtn.transform.DOLocalMoveX(0, 0.3f);
                }
                else
                {
                    PaoTaiUnLockBtn.transform.DOLocalMoveX(-180, 0.3f);
                    IEnumeratorTool.StartCoroutine(OnShowPaiTaiUnlockInfo());
                }
            });
            Loading.gameObject.SetActive(false);
            
            // The discount store needs ChargeComponent.Instance.GameChargeModel; until it is set,
            // only a tip is shown.
            ZheKouLiBaoBtn.onClick.AddListener(() =>
            {
                if (ChargeComponent.Instance.GameChargeModel == null)
                {
                    FlyingComponent.Instance.ShowTips("数据拉取中，请稍后重试");
                    return;
                }
                SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
                UIManager.Inst.ShowWindow(WinEnum.Win_DiscountStore, true);
            });
            HuanLeDuoBaoBtn.onClick.AddListener(() =>
            {
                SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
                UIManager.Inst.ShowWindow(WinEnum.Win_BlindBox, true);
            });

            #region 新手任务

            // Binds novice guide step numbers to the objects they point at. Steps 4, 7 and 8 are
            // triggered later in this class.
            NoviceComponent.Instance.SetStepGameObjectAndAction(4, Transform.Find("NoviceGo").gameObject, null);
            NoviceComponent.Instance.SetStepGameObjectAndAction(5, Transform.Find("MidLeft/RedPocketProgressBar").gameObject, null);
            NoviceComponent.Instance.SetStepGameObjectAndAction(6, Transform.Find("MidRight/AutoAttackBtn").gameObject, null);
            NoviceComponent.Instance.SetStepGameObjectAndAction(7, btnAddPaoBei.gameObject, null);
            NoviceComponent.Instance.SetStepGameObjectAndAction(8, Transform.Find("MidLeft/RedPocketProgressBar").gameObject, null);
            NoviceComponent.Instance.SetStepGameObjectAndAction(10, ExchangeBtn.transform.gameObject, null);
            NoviceComponent.Instance.SetStepGameObjectAndAction(12, NewUserActivityTrans.transform.Find("InfoBtn").gameObject, null);

            // Title n is shown only when channelId is in [n*1000, (n+1)*1000). For example,
            // channelId 3025 shows title 3, and titles that do not exist are skipped.
            var channelId = LoginHelper.GetChannelId();
            for (int index = 1; index <= 20; index++)
            {
                var title = Transform.Find("Loading/TitleList/" + index.ToString());
                if (title == null) continue;
                var min = index * 1000;
                var max = (index + 1) * 1000;
                if (channelId >= min && channelId < max)
                {
                    title.gameObject.SetActive(true);
                }
                else
                {
                    title.gameObject.SetActive(false);
                }
            }

            // Channel ids 1030 to 1035 fall inside title 1's range but get title 12 alone; the
            // next block gives 1036 to 1039 title 11 alone. For 1032, the loop above first shows
            // title 1, and this block then hides it and shows 12.
            if (channelId >= 1030 && channelId <= 1035)
            {
                for (int j = 1; j <= 20; j++)
                {
                    var item = Transform.Find("Loading/TitleList/" + j.ToString());
                    if (item == null) continue;
                    item.gameObject.SetActive(false);
                }
                Transform.Find("Loading/TitleList/12").gameObject.SetActive(true);
            }
            if (channelId >= 1036 && channelId <= 1039)
            {
                for (int j = 1; j <= 20; j++)
                {
                    var item = Transform.Find("Loading/TitleList/" + j.ToString());
                    if (item == null) continue;
                    item.gameObject.SetActive(false);
                }
                Transform.Find("Loading/TitleList/11").gameObject.SetActive(true);
            }

            // When the cannon list arrives, it rebuilds the list and shows ZhiShengButton only
            // when the highest unlocked level is below 5000. The same check appears in
            // PaoTaiLevelUpInfoInit and onUnLockCannonMultipe.
            DataListenerTools.AddListener<Actor_GetCannonMultipleInfo>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.CannonMultipleInfos, p =>
            {
                PaoTaiInfoInit(Transform.Find("Down/Scroll View/Viewport/Content"));
                var info = MapHelper.CannonMultipleMaxUnloCkInfo();
                if (info == null)
                {
                    PaoTaiUnLockBtn.transform.Find("ZhiShengButton").gameObject.SetActive(false);
                }
                else
                {
                    Debug.Log($"maxPaoTai:{info.Level}");
                    if (info.Level < 5000)
                    {
                        PaoTaiUnLockBtn.transform.Find("ZhiShengButton").gameObject.SetActive(true);
                    }
                    else
                    {
                        PaoTaiUnLockBtn.transform.Find("ZhiShengButton").gameObject.SetActive(false);
                    }
                }
            });

            // A level-up notice asks for the activity data again and lights the Click marker when
            // a red packet came with it.
            DataListenerTools.AddListener<Actor_NewUserActivityRewardNotify>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.NewUserActivityRewardNotify, p =>
            {
                SessionComponent.Instance.Session.Send(new Actor_GetNewUserActivity());
                if (p.HasRedPacket)
                {
                    NewUserActivityTrans.transform.Find("Click").gameObject.SetActive(true);
                }
                FlyingComponent.Instance.ShowTips("机长,你的活动等级提升啦！");
            });

            // The exp target is the Exp of the entry for the next level. With no such entry
            // NextExp becomes 0, which SetNewUserActivityInfo shows as 100%.
            DataListenerTools.AddListener<Actor_GetNewUserActivity>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.GetNewUserActivity, p =>
            {
                var nextLevel = p.Level + 1;
                NewUserActivityData info = null;
                foreach (var d in p.NewUserActivitys)
                {
                    if (d.Level == nextLevel)
                    {
                        info = d;
                        break;
                    }
                }

                var exp = info == null ? 0 : info.Exp;
                CurrentExp = p.Exp;
                CurrentLevel = p.Level;
                CurrentRedPacket = p.RedPacket;
                NextExp = exp;
                SetNewUserActivityInfo();
            });

            // Adds exp reported on the client side without waiting for the server, then redraws
            // the bar.
            DataListenerTools.AddListener(DataListenerComponent.Instance.CustomDataListenerServer,
                Msg.C2C_UpdateNewUserActivityExp,
                p =>
                {
                    var value = (long)p;
                    CurrentExp += value;
                    SetNewUserActivityInfo();
                });

            NewUserActivityTrans.transform.Find("InfoBtn").GetComponent<Button>().onClick.AddListener(() =>
            {
                NewUserActivityTrans.transform.Find("Click").gameObject.SetActive(false);
                UIManager.Inst.ShowWindow(WinEnum.Win_NewUserActivity, true);
            });

            // Second listener on the same message. It hides the panel once ExpiredTime has passed,
            // and otherwise shows it unless a boss round is on.
            DataListenerTools.AddListener<Actor_GetNewUserActivity>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.GetNewUserActivity, p =>
            {
                if (DateTime.Now >= System.DateTime.Parse(p.ExpiredTime))
                {
                    NewUserActivityTrans.gameObject.SetActive(false);
                }
                else
                {
                    if (!IsInBoss)
                    {
                        NewUserActivityTrans.gameObject.SetActive(true);
                    }
                }
            });

            // Stores the server's fire count before drawing. At 200 or more it also triggers
            // novice step 8. For example, a count of 150 gives a fill of 0.75 and shows 50 shots
            // left.
            DataListenerTools.AddListener<Actor_GetRedPocketProgressEx>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RedPocketProgressEx, p =>
            {
                RedPacketComponent.Instance.TotalFireCount = p.TotalFireCount;
                var count = RedPacketComponent.Instance.TotalFireCount;
                var stateText = btnRedPocket.transform.Find("State/Text").GetComponent<Text>();
                var progressText = btnRedPocket.transform.Find("Text/Image/Text").GetComponent<Text>();
                if (count < 200)
                {
                    btnRedPocket.transform.Find("State").gameObject.SetActive(false);
                    RedPocketProgress.fillAmount = count / 200.0f;
                    progressText.text = "还差" + (200 - count).ToString() + "炮";
                }
                else
                {
                    btnRedPocket.transform.Find("State").gameObject.SetActive(true);
                    stateText.text = "<color=#ffffff>奖励</color>\n    达成";
                    RedPocketProgress.fillAmount = 1;
                    progressText.text = "可领取红钻";
                    NoviceComponent.Instance.ShowNoviceStep(8);
                }
            });

            #endregion

            MoreMiniGameBtn.gameObject.SetActive(false);
            // The VIP check is repeated here even though Open shows the button only at VIP 3 and
            // above.
            MoreMiniGameBtn.onClick.AddListener(() =>
            {
                if (UserComponent.Instance.User.VIP < 3)
                {
                    FlyingComponent.Instance.ShowTips("暂未开放");
                    return;
                }
                UIManager.Inst.ShowWindow(WinEnum.Win_MoreGame,true);
            });
        }

        /// <summary>
        /// Fills the activity panel from the cached level, red packet and exp fields.
        /// </summary>
        private void SetNewUserActivityInfo()
        {
            NewUserActivityTrans.Find("Lv").GetComponent<Text>().text = "Lv." + CurrentLevel.ToString();
            NewUserActivityTrans.Find("Text").GetComponent<Text>().text = "红包" + CurrentRedPacket.ToString() + "元";
            if (NextExp > 0)
            {
                // Clamped to 1, then cut, not rounded, to one decimal. For 1234 of 5000 the ratio
                // is 0.2468, times 1000 gives 246.8, truncated to 246, which shows 24.6%.
                var percent = (double)CurrentExp / (double)NextExp;
                if (percent > 1)
                {
                    percent = 1;
                }
                NewUserActivityTrans.Find("Percent").GetComponent<Text>().text = ((int)((percent * 100) * 10) / 10f).ToString() + "%";
                // The double is turned into a float through its string form.
                NewUserActivityTrans.Find("ExpBar/Fill").GetComponent<Image>().fillAmount = float.Parse(percent.ToString());
            }
            else
            {
                NewUserActivityTrans.Find("Percent").GetComponent<Text>().text = "100%";
                NewUserActivityTrans.Find("ExpBar/Fill").GetComponent<Image>().fillAmount = 1;
            }
        }

        /// <summary>
        /// For a freeze lasting value seconds, the animation plays for 1.5 seconds and the static
        /// image covers the rest. With value 10, that is 1.5 seconds of animation followed by 8.5
        /// seconds of image.
        /// </summary>
        IEnumerator OnBingDongAnimation(int value)
        {
            yield return new WaitForSeconds(1.5f);
            BingDongAnimation.gameObject.SetActive(false);
            BingDongImage.gameObject.SetActive(true);
            yield return new WaitForSeconds(value - 1.5f);
            BingDongImage.gameObject.SetActive(false);

        }

        /// <summary>
        /// The first replay comes 20 seconds after the round starts, because the clip was already
        /// played once on entry. The loop ends after the first wait that finds the boss flag false,
        /// or sooner when StopCoroutine is called.
        /// </summary>
        IEnumerator OnShowAudio(string clipPath)
        {
            while (WorldBossComponent.Instance.IsInBoss)
            {
                yield return new WaitForSeconds(20);
                SoundComponent.Instance.PlayClip(clipPath, 1f);
            }
        }

        /// <summary>
        /// Slides the unlock panel back after 3 seconds and clears the shown flag.
        /// </summary>
        IEnumerator OnShowPaiTaiUnlockInfo()
        {
            yield return new WaitForSeconds(3);
            PaoTaiUnLockBtn.transform.DOLocalMoveX(0, 0.3f);
            PaoTaiUnLockBtnIsShow = false;
        }

        /// <summary>
        /// Wires the cannon-unlock panel: the progress listener, the LevelUpBtn unlock request and
        /// the ZhiShengButton visibility and click.
        /// </summary>
        private void PaoTaiLevelUpInfoInit()
        {
            DataListenerTools.AddListener<Actor_PaoTaiUnLockPercent>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.PaoTaiUnLockInfo, p =>
            {
                PaoTaiUnLockBtn.transform.Find("CurrentLevel").GetComponent<Text>().text = p.NextLevel.ToString();
                // Progress is CurrentDamage / FocusDamage. For 300 of 1200 the slider shows 0.25
                // and the text 25%. Only a value above 100 switches to the unlock prompt, so
                // exactly 100 still reads as 100%. For 1300 of 1200 the value is 108, capped at
                // 100, and the panel slides out if it was hidden.
                PaoTaiUnLockBtn.transform.Find("Slider").GetComponent<Slider>().value = (float)p.CurrentDamage / (float)p.FocusDamage;
                var percent = (int)(((float)p.CurrentDamage / (float)p.FocusDamage) * 100);
                if (percent > 100)
                {
                    percent = 100;
                    PaoTaiUnLockBtn.transform.Find("CurrentLevel").GetComponent<Text>().text = "可解锁";
                    PaoTaiUnLockBtn.transform.Find("Slider/Value").GetComponent<Text>().text = "点击解锁新炮台";
                    PaoTaiUnLockBtn.transform.Find("TipsNotice").gameObject.SetActive(true);
                    if (!PaoTaiUnLockBtnIsShow)
                    {
                        PaoTaiUnLockBtn.transform.DOLocalMoveX(-180, 0.3f);
                        PaoTaiUnLockBtnIsShow = true;
                    }
                }
                else
                {
                    PaoTaiUnLockBtn.transform.Find("Slider/Value").GetComponent<Text>().text = "当前进度" + percent.ToString() + "%";
                    PaoTaiUnLockBtn.transform.Find("TipsNotice").gameObject.SetActive(false);
                }
            });
            // Listeners are cleared before adding, so the button always ends up with exactly one
            // handler.
            PaoTaiUnLockBtn.transform.Find("LevelUpBtn").GetComponent<Button>().onClick.RemoveAllListeners();
            PaoTaiUnLockBtn.transform.Find("LevelUpBtn").GetComponent<Button>().onClick.AddListener(() =>
            {
                // Asks to unlock the entry whose id is one past the highest unlocked one. With no
                // such entry nothing is sent; the reply is handled by onUnLockCannonMultipe.
                var unlok = MapHelper.CannonMultipleMaxUnloCkInfo();
                CannonMultipleInfo targetInfo = null;
                foreach (var candidate in MapHelper.CannonMultipleInfos)
                {
                    if (candidate.CannonMultipleId == unlok.CannonMultipleId + 1)
                    {
                        targetInfo = candidate;
                        break;
                    }
                }
                if (targetInfo != null)
                {
                    SessionComponent.Instance.Session.Send(new Actor_CannonMultipleUnLock()
                    {
                        CannonMultipleId = targetInfo.CannonMultipleId
                    });
                }
            });

            var info = MapHelper.CannonMultipleMaxUnloCkInfo();
            if (info == null)
            {
                PaoTaiUnLockBtn.transform.Find("ZhiShengButton").gameObject.SetActive(false);
            }
            else
            {
                Debug.Log($"maxPaoTai:{info.Level}");
                if (info.Level < 5000)
                {
                    PaoTaiUnLockBtn.transform.Find("ZhiShengButton").gameObject.SetActive(true);
                }
                else
                {
                    PaoTaiUnLockBtn.transform.Find("ZhiShengButton").gameObject.SetActive(false);
                }
            }
            // Opens the level-up window; the button's visibility was set just above from the
            // 5000-level check.
            PaoTaiUnLockBtn.transform.Find("ZhiShengButton").GetComponent<Button>().onClick.RemoveAllListeners();
            PaoTaiUnLockBtn.transform.Find("ZhiShengButton").GetComponent<Button>().onClick.AddListener(() =>
            {
                UIManager.Inst.ShowWindow(WinEnum.Win_PaoBeiLevelUp, true);
            });
        }

        /// <summary>
        /// Child n of par stands for infos[n-1], so the content needs a child named "1", "2" and so
        /// on for every entry. Old click handlers are cleared first, so calling this again after
        /// each equip or unlock does not stack them.
        /// </summary>
        private void PaoTaiInfoInit(Transform par)
        {
            var infos = MapHelper.CannonMultipleInfos;
            // Tracks the highest unlocked level, starting at 1. The unlock panel stays visible
            // while it is below 10000; for example, unlocked levels 1, 10 and 100 give 100, so the
            // panel is shown.
            long curMax = 1;
            for (int i = 0; i < infos.Count; i++)
            {
                var item = par.transform.Find((i + 1).ToString());
                item.GetComponent<Button>().onClick.RemoveAllListeners();
                if (infos[i].IsUnLock)
                {
                    // The equipped row is labelled as current and gets no click handler; other
                    // unlocked rows send an equip request for their own id.
                    if (infos[i].IsEquip)
                    {
                        item.Find("Text").GetComponent<Text>().text = infos[i].Level.ToString() + "(当前)";
                        item.Find("Text").GetComponent<Text>().color = Color.white;
                    }
                    else
                    {
                        item.Find("Text").GetComponent<Text>().text = infos[i].Level.ToString();
                        item.Find("Text").GetComponent<Text>().color = Color.white;
                        // Copied into a local so each row's handler keeps its own id.
                        var cannonMultipleId = infos[i].CannonMultipleId;
                        item.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            SessionComponent.Instance.Session.Send(new Actor_CannonMultipleEquip() { CannonMultipleId = cannonMultipleId });
                        });
                    }
                    if (curMax < infos[i].Level)
                    {
                        curMax = infos[i].Level;
                    }
                }
                else
                {
                    item.Find("Text").GetComponent<Text>().text = "未解锁";
                    item.Find("Text").GetComponent<Text>().color = Color.white;
                    // Locked rows only show a tip when clicked.
                    item.GetComponent<Button>().onClick.AddListener(() =>
                     {
                         FlyingComponent.Instance.ShowTips("继续游戏即可解锁哦~");
                     });
                }
            }
            PaoTaiUnLockBtn.gameObject.SetActive(curMax < 10000);
        }

        /// <summary>
        /// Wires the exit panel and its shortcut buttons. The panel starts hidden and is opened
        /// from the menu's Exit entry.
        /// </summary>
        private void ExitInfoInit()
        {
            ExitTrans.gameObject.SetActive(false);
            // Tells the server the player is leaving and turns auto-attack off before the loading
            // bar starts. The cleanup and the move to the lobby run only after the loading bar
            // ends.
            ExitTrans.transform.Find("ExitBtn").GetComponent<Button>().onClick.AddListener(() =>
            {
                SessionComponent.Instance.Session.Send(new Actor_ExitMapRefresh());
                DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.AutoAttackChange);
                DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.AutoAttackChange, false);
                ShowLoading(() =>
                {
                    // If any cleanup step throws, the catch still publishes the boss-round end and
                    // navigates to the lobby, so the player is never left on this screen.
                    try
                    {
                        ExitTrans.gameObject.SetActive(false);
                        PlayerComponent playerComponent = Game.Scene.GetComponent<PlayerComponent>();
                        if (playerComponent != null && playerComponent.PlayerObj2 != null)
                        {
                            playerComponent.PlayerObj2.SetActive(false);
                            playerComponent.Player2Fire = false;
                        }
                        Game.Scene.GetComponent<PlaneComponent>().ClearAllPlane(999999);
                        Game.Scene.GetComponent<FireComponent>().ClearAllBullet();
                        WorldBossComponent.Instance.Reset();
                        Game.Scene.GetComponent<PlaneComponent>().ClearGroup();
                        IsInBoss = false;
                        // Publishing false makes the ChangeBossRound listener restore the normal
                        // layout and settle any leftover boxes.
                        DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.ChangeBossRound);
                        DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.ChangeBossRound, false);
                        ScreenViewManager.Inst.MainLayer.BeginNavTo(global::Game.ScreenViewEnum.Lobby);
                        LoginHelper.CallJavaFunc("onExitGame");
                    }
                    catch (Exception)
                    {
                        DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.ChangeBossRound);
                        DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.ChangeBossRound, false);
                        ScreenViewManager.Inst.MainLayer.BeginNavTo(global::Game.ScreenViewEnum.Lobby);
                    }
                });
            });
            ExitTrans.transform.Find("ContinueBtn").GetComponent<Button>().onClick.AddListener(() =>
            {
                ExitTrans.gameObject.SetActive(false);
            });
            ExitTrans.transform.Find("ChaoZhiShouChong/ChaoZhiShouChongBtn").GetComponent<Button>().onClick.AddListener(() =>
            {
                UIManager.Inst.ShowWindow(WinEnum.Win_FirstCharge, true);
                SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
            });
            ExitTrans.transform.Find("ZheKouLiBao/ZheKouLiBaoBtn").GetComponent<Button>().onClick.AddListener(() =>
            {
                if (ChargeComponent.Instance.GameChargeModel == null)
                {
                    FlyingComponent.Instance.ShowTips("数据拉取中，请稍后重试");
                    return;
                }
                SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
                UIManager.Inst.ShowWindow(WinEnum.Win_DiscountStore, true);
            });
            // Each shortcut opens Win_FuLi and then sends WinMsg.ShowFuLi with a tab string: "4"
            // here, then "1", "3", "2" and "5" for the buttons below.
            ExitTrans.transform.Find("CunQianGuan/CunQianGuanBtn").GetComponent<Button>().onClick.AddListener(() =>
            {
                SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
                UIManager.Inst.ShowWindow(WinEnum.Win_FuLi, true);
                var sendMessageEx = new UIMessageData(WinMsg.ShowFuLi, "4");
                UIManager.Inst.SendMessage(WinEnum.Win_FuLi, sendMessageEx);
            });
            ExitTrans.transform.Find("FuLi/FuLiBtn").GetComponent<Button>().onClick.AddListener(() =>
            {
                SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
                UIManager.Inst.ShowWindow(WinEnum.Win_FuLi, true);
                var sendMessageEx = new UIMessageData(WinMsg.ShowFuLi, "1");
                UIManager.Inst.SendMessage(WinEnum.Win_FuLi, sendMessageEx);
            });
            ExitTrans.transform.Find("ZhaoCaiMao/ZhaoCaiBtn").GetComponent<Button>().onClick.AddListener(() =>
            {
                SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
                UIManager.Inst.ShowWindow(WinEnum.Win_FuLi, true);
                var sendMessageEx = new UIMessageData(WinMsg.ShowFuLi, "3");
                UIManager.Inst.SendMessage(WinEnum.Win_FuLi, sendMessageEx);
            });
            ExitTrans.transform.Find("ZaiXian/ZaiXianBtn").GetComponent<Button>().onClick.AddListener(() =>
            {
                SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
                UIManager.Inst.ShowWindow(WinEnum.Win_FuLi, true);
                var sendMessageEx = new UIMessageData(WinMsg.ShowFuLi, "2");
                UIManager.Inst.SendMessage(WinEnum.Win_FuLi, sendMessageEx);
            });
            ExitTrans.transform.Find("YueZhouKa/YueZhouKaBtn").GetComponent<Button>().onClick.AddListener(() =>
            {
                SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
                UIManager.Inst.ShowWindow(WinEnum.Win_FuLi, true);
                var sendMessageEx = new UIMessageData(WinMsg.ShowFuLi, "5");
                UIManager.Inst.SendMessage(WinEnum.Win_FuLi, sendMessageEx);
            });
        }

        /// <summary>
        /// The popout window gets the slot number as text through WinMsg.GameBossHelp; the server's
        /// answer is handled by OnBossHelpBtnClickResponse.
        /// </summary>
        private void OnBossHelpBtnClick(int slot)
        {
            // Help slot n needs VIP level n or higher, so slot 3 needs VIP 3.
            if (ChargeComponent.Instance.GetRoleVipLevel() < slot)
            {
                FlyingComponent.Instance.ShowTips("该伙伴需要VIP" + slot.ToString() + "才能支援哦！");
                return;
            }
            UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
            var sendMessageEx = new UIMessageData(WinMsg.GameBossHelp, slot.ToString());
            UIManager.Inst.SendMessage(WinEnum.Win_Popout, sendMessageEx);
        }

        /// <summary>
        /// On error it shows the server message. On success the helper index picks the effect
        /// binding and the wait: 1 uses skill1 with 2.23 s, 2 uses skill1 with 1.30 s, and 3 uses
        /// skill2 with 2.23 s. The gold reward is shown after that wait.
        /// </summary>
        private void OnBossHelpBtnClickResponse(Actor_GameBossHelp obj)
        {
            if (obj.Error != ErrorCode.ERR_Success)
            {
                FlyingComponent.Instance.ShowTips(obj.Message);
            }
            else
            {
                var index = obj.BossHelpId;
                var bindName = "skill1";
                if (index == 3)
                {
                    bindName = "skill2";
                }
                var time = 2.23f;
                if (index == 2)
                {
                    time = 1.30f;
                }
                if (index == 3)
                {
                    time = 2.23f;
                }
                SoundComponent.Instance.PlayClip("Prefabs/Audio/bosshelp" + index.ToString(), 1f);
                EffectFactory.Inst.ShowEffect("boss" + index.ToString() + "effect", Vector3.zero, bindName, time);
                IEnumeratorTool.StartCoroutine(OnShowGetGold(time, (int)obj.Gold));
            }
        }

        /// <summary>
        /// Waits for the helper effect, then plays the blast sound and clears every plane. One
        /// second later it shows the gold awarded.
        /// </summary>
        private IEnumerator OnShowGetGold(float time, int gold)
        {
            yield return new WaitForSeconds(time);
            SoundComponent.Instance.PlayClip("Prefabs/Audio/bossboom", 0.1f);
            Game.Scene.GetComponent<PlaneComponent>().ClearAllPlane(999999);
            yield return new WaitForSeconds(1);
            ItemGetComponent.Instance.ShowItemGet((int)ItemType.Gold, gold, false, false);
        }

        /// <summary>
        /// Closes the help data panel 5 seconds after it was opened.
        /// </summary>
        private IEnumerator OnCloseBossHelp(Transform dataInfo)
        {
            yield return new WaitForSeconds(5);
            dataInfo.gameObject.SetActive(false);
        }

        /// <summary>
        /// Nothing is drawn until a reply with a non-empty SelfBossIndex has arrived.
        /// </summary>
        private void RefreshRankData()
        {
            if (RankData == null || RankData.SelfBossIndex == null || RankData.SelfBossIndex.Count == 0)
                return;
            ShowRanks = new List<RankData>();

            foreach (var rank in RankData.Boss)
            {
                if (rank.CurrencyType == WorldBossComponent.Instance.BossId)
                {
                    ShowRanks.Add(rank);
                }
            }

            // The comparison is negated to sort by damage from highest to lowest; for example, 50,
            // 200 and 120 become 200, 120, 50.
            ShowRanks.Sort((x, y) =>
            {
                return -x.Damage.CompareTo(y.Damage);
            });
            if (_isLoopListViewInit == false)
            {
                loopListView2.InitListView(ShowRanks.Count, OnGetItemByIndex);
                _isLoopListViewInit = true;
            }
            else
            {
                loopListView2.SetListItemCount(ShowRanks.Count, true);
                loopListView2.RefreshAllShownItem();
            }
            var seatImage = SelfTrans.transform.Find("Seat").GetComponent<Image>();
            var seatText = SelfTrans.transform.Find("Seat/Text").GetComponent<Text>();
            // The player's own entries are indexed by BossId - 1000, so boss 1001 reads element 1.
            // Ranks 1 to 3 show a sprite, and any other rank shows its number.
            if (RankData.SelfBossIndex[WorldBossComponent.Instance.BossId - 1000] <= 3)
            {
                seatImage.enabled = true;
                seatImage.sprite = BResources.Load<GameObject>("Prefabs/Rank/" + RankData.SelfBossIndex[WorldBossComponent.Instance.BossId - 1000].ToString()).GetComponent<SpriteRenderer>().sprite;
                seatText.text = "";
            }
            else
            {
                seatImage.enabled = false;
                seatText.text = RankData.SelfBossIndex[WorldBossComponent.Instance.BossId - 1000].ToString();
            }
            if (!string.IsNullOrEmpty(RankData.SelfPhoto))
            {
                IEnumeratorTool.StartCoroutine(SetUserHeadImg(SelfTrans.transform.Find("HeadImage").GetComponent<Image>(), RankData.SelfPhoto));
            }
            else
            {
                // The "+ +3" is a unary plus on 3, so the path built is "Prefabs/Image/3", the
                // default head image used when no photo URL is given.
                SelfTrans.transform.Find("HeadImage").GetComponent<Image>().sprite = BResources.Load<GameObject>("Prefabs/Image/" + +3).GetComponent<SpriteRenderer>().sprite;
            }
            SelfTrans.transform.Find("Name").GetComponent<Text>().text = RankData.SelfName;
            SelfTrans.transform.Find("Text").GetComponent<Text>().text = RankData.SelfBossDamage[WorldBossComponent.Instance.BossId - 1000].ToString();
            // The red diamond reward is shown divided by 10000 with a "万" suffix.
            RewardText.text = (WorldBossComponent.Instance.CurrentRedDiamondReward / 10000).ToString() + "万";
        }

        //展示全局操作消息
        private void ShowGlobalMessage(string msg)
        {
            // Copies the template text, starts it at x 360 and moves it linearly over 7 seconds to
            // minus 1.2 times the text width. A 500-pixel message ends at -600. When it finishes,
            // the strip hides, the next queued message starts and this copy is destroyed after 0.5
            // seconds. Any exception is swallowed.
            try
            {
                IsInShow = true;
                GlobalMsgTrans.gameObject.SetActive(true);
                GameObject copyGo = GameObject.Instantiate(GlobalMessageText.gameObject, GlobalMessageText.parent);
                copyGo.GetComponent<Text>().text = msg;
                copyGo.transform.SetParent(GlobalMessageText.parent);
                copyGo.transform.localScale = Vector3.one;
                copyGo.transform.localPosition = new Vector3(360, 0, 0);
                Vector3 to = new Vector3(-CalculateLengthOfText(msg, copyGo.GetComponent<Text>()) * 1.2f, 0, 0);
                copyGo.transform.DOLocalMove(to, 7f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    GlobalMsgTrans.gameObject.SetActive(false);
                    IsInShow = false;
                    if (GlobalMessageQueue.Count > 0)
                    {
                        // Showing the next message sets IsInShow again, so messages that arrive
                        // during it keep queueing.
                        ShowGlobalMessage(GlobalMessageQueue.Dequeue());
                    }
                    GameObject.Destroy(copyGo, 0.5f);
                });
            }
            catch (Exception)
            {

            }
        }

        //计算字符长度
        private int CalculateLengthOfText(string message, Text tex)
        {
            // Only the literal "<color=" and "</color>" pieces are removed before measuring.
            message = message.Replace("<color=", "").Replace("</color>", "");
            int length = 0;
            Font myFont = tex.font;
            // Requests the glyphs at this size and style first, so GetCharacterInfo below can read
            // their advance widths; the returned width is the sum of those advances.
            myFont.RequestCharactersInTexture(message, tex.fontSize, tex.fontStyle);
            CharacterInfo characterInfo;
            foreach (char c in message.ToCharArray())
            {
                myFont.GetCharacterInfo(c, out characterInfo, tex.fontSize);
                length += characterInfo.advance;
            }
            return length;
        }

        /// <summary>
        /// Builds row index of the sorted rank list for the list view, returning null for an index
        /// outside it.
        /// </summary>
        LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
        {
            if (index < 0 || index >= ShowRanks.Count)
            {
                return null;
            }
            RankData itemData = ShowRanks[index];
            LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab");
            var image = item.transform.Find("Seat").GetComponent<Image>();
            var text = item.transform.Find("Seat/Text").GetComponent<Text>();
            // Ranks 1 to 3 use a sprite from Prefabs/Rank, and other ranks show the number.
            if (itemData.Index <= 3)
            {
                image.enabled = true;
                image.sprite = BResources.Load<GameObject>("Prefabs/Rank/" + itemData.Index.ToString()).GetComponent<SpriteRenderer>().sprite;
                text.text = "";
            }
            else
            {
                image.enabled = false;
                text.text = itemData.Index.ToString();
            }
            if (!string.IsNullOrEmpty(itemData.Photo))
            {
                IEnumeratorTool.StartCoroutine(SetUserHeadImg(item.transform.Find("HeadImage").GetComponent<Image>(), itemData.Photo));
            }
            else
            {
                item.transform.Find("HeadImage").GetComponent<Image>().sprite = BResources.Load<GameObject>("Prefabs/Image/" + +3).GetComponent<SpriteRenderer>().sprite;
            }
            item.transform.Find("Name").GetComponent<Text>().text = itemData.UserName;
            // Damage above 10000 is shown in 万 with two decimals, so 123456 shows as 12.35万.
            // Exactly 10000 stays as the plain number.
            item.transform.Find("Text").GetComponent<Text>().text = itemData.Damage > 10000 ? (itemData.Damage / 10000.0f).ToString("0.00") + "万" : itemData.Damage.ToString();
            return item;
        }

        /// <summary>
        /// Assigns a head image from the cache or downloads it. A download error is only logged,
        /// and the image keeps whatever sprite it had.
        /// </summary>
        IEnumerator SetUserHeadImg(Image image, string icon)
        {
            if (!UrlSprites.ContainsKey(icon))
            {
                UnityWebRequest webRequest = UnityWebRequestTexture.GetTexture(icon);
                yield return webRequest.SendWebRequest();
                if (webRequest.isHttpError || webRequest.isNetworkError)
                {
                    Debug.Log(webRequest.error);
                }
                else
                {
                    Texture2D texture = ((DownloadHandlerTexture)webRequest.downloadHandler).texture;

                    // The sprite covers the whole texture with a centred pivot.
                    Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                    image.sprite = sprite;
                    // Checked again after the download, because another coroutine for the same URL
                    // may have stored it during the wait, and Dictionary.Add throws on a duplicate
                    // key.
                    if (!UrlSprites.ContainsKey(icon))
                    {
                        UrlSprites.Add(icon, sprite);
                    }
                }
                webRequest.Dispose();
                webRequest = null;
            }
            else
            {
                image.sprite = UrlSprites[icon];
            }
        }

        #region 展示分数信息
        /// <summary>
        /// Handles UI message 36. A null message closes the window. Otherwise the text is parsed as
        /// a long and pushed into GoldLog slot 0, with each older entry moved down one and the
        /// oldest dropped.
        /// </summary>
        [UIMessage(36)]
        public void showScore(UIMessageData message)
        {
            if (message == null)
            {
                Close();
                return;
            }
            var info = message.GetData<string>();
            GoldLog[4] = GoldLog[3];
            GoldLog[3] = GoldLog[2];
            GoldLog[2] = GoldLog[1];
            GoldLog[1] = GoldLog[0];
            GoldLog[0] = long.Parse(info);
            GameInfo1.text = "<color=#ffffff>击落敌机</color>金币+" + GoldLog[0].ToString();
            // Zero entries show as empty lines. After a first message of "500", GoldLog is [500,
            // 0, 0, 0, 0] and only GameInfo1 has text.
            GameInfo2.text = (GoldLog[1] == 0) ? "" : "<color=#ffffff>击落敌机</color>金币+" + GoldLog[1].ToString();
            GameInfo3.text = (GoldLog[2] == 0) ? "" : "<color=#ffffff>击落敌机</color>金币+" + GoldLog[2].ToString();
            GameInfo4.text = (GoldLog[3] == 0) ? "" : "<color=#ffffff>击落敌机</color>金币+" + GoldLog[3].ToString();
            GameInfo5.text = (GoldLog[4] == 0) ? "" : "<color=#ffffff>击落敌机</color>金币+" + GoldLog[4].ToString();
            if (GoldLog[0] > 0)
            {
                GameInfo1.transform.parent.gameObject.SetActive(true);
            }
            if (GoldLog[1] > 0)
            {
                GameInfo2.transform.parent.gameObject.SetActive(true);
            }
            if (GoldLog[2] > 0)
            {
                GameInfo3.transform.parent.gameObject.SetActive(true);
            }
            if (GoldLog[3] > 0)
            {
                GameInfo4.transform.parent.gameObject.SetActive(true);
            }
            if (GoldLog[4] > 0)
            {
                GameInfo5.transform.parent.gameObject.SetActive(true);
            }
        }
        #endregion

        /// <summary>
        /// Sets the boss name and icon from BossId 1000, 1001 or 1002; any other id uses the third
        /// name. It also starts both countdowns and draws the HP bar.
        /// </summary>
        private void SetBossUI()
        {
            BossTrans.Find("Hp/Name").GetComponent<Text>().text =
                WorldBossComponent.Instance.BossId == 1000 ? "深渊恐惧Lv???" :
                WorldBossComponent.Instance.BossId == 1001 ? "奥西里斯Lv???" : "哈迪斯Lv???";

            BossTrans.Find("Icon/1000").gameObject.SetActive(WorldBossComponent.Instance.BossId == 1000);
            BossTrans.Find("Icon/1001").gameObject.SetActive(WorldBossComponent.Instance.BossId == 1001);
            BossTrans.Find("Icon/1002").gameObject.SetActive(WorldBossComponent.Instance.BossId == 1002);
            IEnumeratorTool.StartCoroutine(OnTotalCountDownTime(WorldBossComponent.Instance.TotalCountDownTime));
            IEnumeratorTool.StartCoroutine(OnRoundCountDownTime(WorldBossComponent.Instance.RoundCountDownTime));
            RefreshBossUI();
        }

        /// <summary>
        /// Writes the value, then counts down once a second while the boss round is on. For a start
        /// of 3 it shows 3, 2 and 1.
        /// </summary>
        IEnumerator OnRoundCountDownTime(int roundCountDownTime)
        {
            while (IsInBoss && roundCountDownTime > 0)
            {
                BossTrans.transform.Find("Time/Time").GetComponent<Text>().text = roundCountDownTime.ToString();
                roundCountDownTime--;
                yield return new WaitForSeconds(1);
            }
        }

        IEnumerator OnTotalCountDownTime(int totalCountDownTime)
        {
            while (IsInBoss && totalCountDownTime > 0)
            {
                // Splits the seconds into hours, minutes and seconds; 3725 shows as 1时2分5秒.
                BossTrans.transform.Find("Icon/TotalTime/Time").GetComponent<Text>().text = $"{totalCountDownTime / 3600}时{(totalCountDownTime % 3600) / 60}分{(totalCountDownTime % 3600) % 60}秒";
                totalCountDownTime--;
                yield return new WaitForSeconds(1);
            }
        }

        private void RefreshBossUI()
        {
            // The HP ratio feeds the slider directly and is shown as a percentage with two
            // decimals.
            BossTrans.Find("Hp/Bar").GetComponent<Slider>().value = WorldBossComponent.Instance.CurrentHp * 1f / WorldBossComponent.Instance.MaxHp;
            BossTrans.Find("Hp/Value").GetComponent<Text>().text = (WorldBossComponent.Instance.CurrentHp * 1f / WorldBossComponent.Instance.MaxHp * 100).ToString("0.00") + "%";

            // Each full 10% of HP lost counts as one reward slot. At 63.7% HP the percentage
            // truncates to 63, so index is 37 / 10 = 3: slots 1 to 3 are taken, slot 4 is current,
            // and 5 to 10 are pending. At full HP slot 1 is current; at 0 HP all ten are taken.
            var index = (100 - (int)(WorldBossComponent.Instance.CurrentHp * 1f / WorldBossComponent.Instance.MaxHp * 100)) / 10;
            var indexNext = index + 1;
            // The last branch covers every slot after the current one.
            // All ten slots under Reward/List are set on each refresh.
            for (int i = 1; i <= 10; i++)
            {
                if (i <= index)
                {
                    BossTrans.Find("Reward/List/" + i.ToString() + "/UnGet").gameObject.SetActive(false);
                    BossTrans.Find("Reward/List/" + i.ToString() + "/HasGet").gameObject.SetActive(true);
                }
                else if (i == indexNext)
                {
                    BossTrans.Find("Reward/List/" + i.ToString() + "/UnGet").gameObject.SetActive(true);
                    BossTrans.Find("Reward/List/" + i.ToString() + "/UnGet/Current").gameObject.SetActive(true);
                    BossTrans.Find("Reward/List/" + i.ToString() + "/HasGet").gameObject.SetActive(false);
                }
                else if (i > indexNext)
                {
                    BossTrans.Find("Reward/List/" + i.ToString() + "/UnGet").gameObject.SetActive(true);
                    BossTrans.Find("Reward/List/" + i.ToString() + "/UnGet/Current").gameObject.SetActive(false);
                    BossTrans.Find("Reward/List/" + i.ToString() + "/HasGet").gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// With at least one item 103, a use request for one is sent and the UseItem listener
        /// handles the reply. With none, a tip is shown and Win_BuyItem opens with WinMsg.QiSheCard
        /// and the item id.
        /// </summary>
        private void OnQiSheBtnClick()
        {
            var count = BagComponent.Instance.GetItemNumByItemId(103);
            if (count > 0)
            {
                Actor_UseItem useItem = new Actor_UseItem();
                useItem.ItemId = 103;
                useItem.Num = 1;
                SessionComponent.Instance.Session.Send(useItem);
            }
            else
            {
                FlyingComponent.Instance.ShowTips("道具不足，请兑换后使用");
                UIManager.Inst.ShowWindow(WinEnum.Win_BuyItem, true);
                var sendMessageEx = new UIMessageData(WinMsg.QiSheCard, 103);
                UIManager.Inst.SendMessage(WinEnum.Win_BuyItem, sendMessageEx);
            }
        }

        /// <summary>
        /// Same flow as the QiShe button, for ItemIdType.LockCard with WinMsg.LockCard.
        /// </summary>
        private void OnSuoDingBtnClick()
        {
            var count = BagComponent.Instance.GetItemNumByItemId(ItemIdType.LockCard);
            if (count > 0)
            {
                Actor_UseItem useItem = new Actor_UseItem();
                useItem.ItemId = ItemIdType.LockCard;
                useItem.Num = 1;
                SessionComponent.Instance.Session.Send(useItem);
            }
            else
            {
                FlyingComponent.Instance.ShowTips("道具不足，请兑换后使用");
                UIManager.Inst.ShowWindow(WinEnum.Win_BuyItem, true);
                var sendMessageEx = new UIMessageData(WinMsg.LockCard, ItemIdType.LockCard);
                UIManager.Inst.SendMessage(WinEnum.Win_BuyItem, sendMessageEx);
            }
        }

        /// <summary>
        /// Same flow as the QiShe button, for ItemIdType.FreezeCard with WinMsg.FreezeCard.
        /// </summary>
        private void OnBingDongBtnClick()
        {
            var count = BagComponent.Instance.GetItemNumByItemId(ItemIdType.FreezeCard);
            if (count > 0)
            {
                Actor_UseItem useItem = new Actor_UseItem();
                useItem.ItemId = ItemIdType.FreezeCard;
                useItem.Num = 1;
                SessionComponent.Instance.Session.Send(useItem);
            }
            else
            {
                FlyingComponent.Instance.ShowTips("道具不足，请兑换后使用");
                UIManager.Inst.ShowWindow(WinEnum.Win_BuyItem, true);
                var sendMessageEx = new UIMessageData(WinMsg.FreezeCard, ItemIdType.FreezeCard);
                UIManager.Inst.SendMessage(WinEnum.Win_BuyItem, sendMessageEx);
            }
        }

        /// <summary>
        /// Same flow as the QiShe button, for ItemIdType.FrenzyCard with WinMsg.FrenzyCard.
        /// </summary>
        private void OnKuangBaoBtnClick()
        {
            var count = BagComponent.Instance.GetItemNumByItemId(ItemIdType.FrenzyCard);
            if (count > 0)
            {
                Actor_UseItem useItem = new Actor_UseItem();
                useItem.ItemId = ItemIdType.FrenzyCard;
                useItem.Num = 1;
                SessionComponent.Instance.Session.Send(useItem);
            }
            else
            {
                FlyingComponent.Instance.ShowTips("道具不足，请兑换后使用");
                UIManager.Inst.ShowWindow(WinEnum.Win_BuyItem, true);
                var sendMessageEx = new UIMessageData(WinMsg.FrenzyCard, ItemIdType.FrenzyCard);
                UIManager.Inst.SendMessage(WinEnum.Win_BuyItem, sendMessageEx);
            }
        }

        /// <summary>
        /// Shows the overlay and counts down one step a second, setting fillAmount to count /
        /// value. With value 20 the text runs 20 down to 0 over about 21 seconds, and then the
        /// overlay hides.
        /// </summary>
        IEnumerator OnCoolDownCtrl(Image image, Text text, long value)
        {
            var count = value;
            image.gameObject.SetActive(true);
            image.fillAmount = (float)count / (float)value;
            while (count >= 0)
            {
                text.text = count.ToString();
                image.fillAmount = (float)count / (float)value;
                yield return new WaitForSeconds(1);
                // Checked after the wait, so 0 stays on screen for one second before the loop
                // ends.
                if (count == 0)
                {
                    break;
                }
                count--;
            }
            image.gameObject.SetActive(false);
        }

        private void OnRedDiamondClick()
        {
            SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
            UIManager.Inst.ShowWindow(WinEnum.Win_RedPocketEx, true);
        }

        /// <summary>
        /// Below 200 it shows the shots left. At exactly 200 it draws nothing and asks the server
        /// instead, whose reply redraws through the RedPocketProgressEx listener. Above 200 it
        /// shows the reward as ready.
        /// </summary>
        private void ShowRedPocketProgressUI()
        {
            var count = RedPacketComponent.Instance.TotalFireCount;
            var stateText = btnRedPocket.transform.Find("State/Text").GetComponent<Text>();
            var progressText = btnRedPocket.transform.Find("Text/Image/Text").GetComponent<Text>();
            if (count < 200)
            {
                btnRedPocket.transform.Find("State").gameObject.SetActive(false);
                RedPocketProgress.fillAmount = count / 200.0f;
                progressText.text = "还差" + (200 - count).ToString() + "炮";
            }
            else if (count == 200)
            {
                SessionComponent.Instance.Session.Send(new Actor_GetRedPocketProgressEx());
            }
            else
            {
                btnRedPocket.transform.Find("State").gameObject.SetActive(true);
                stateText.text = "<color=#ffffff>奖励</color>\n    达成";
                RedPocketProgress.fillAmount = 1;
                progressText.text = "可领取红钻";
            }
        }

        #region 金额滚动信息
        /// <summary>
        /// Clears the five feed lines, makes their rows visible and zeroes GoldLog. It then adds
        /// lines from kill replies, ignoring monster ids 2000, 2002 and 2003.
        /// </summary>
        private void GoldChangeSet()
        {
            GameInfo1.text = "";
            GameInfo2.text = "";
            GameInfo3.text = "";
            GameInfo4.text = "";
            GameInfo5.text = "";
            GameInfo1.transform.parent.gameObject.SetActive(true);
            GameInfo2.transform.parent.gameObject.SetActive(true);
            GameInfo3.transform.parent.gameObject.SetActive(true);
            GameInfo4.transform.parent.gameObject.SetActive(true);
            GameInfo5.transform.parent.gameObject.SetActive(true);
            GoldLog = new List<long>(new long[] { 0, 0, 0, 0, 0 });
            DataListenerTools.AddListener<Actor_AttackMonster>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AttackMonster, o =>
            {
                if (o.MonsterId == 2000 || o.MonsterId == 2002 || o.MonsterId == 2003)
                {
                    return;
                }
                if (o.Error == ErrorCode.ERR_Success)
                {
                    // A successful kill with gold pushes one line. If skin gold also came with it,
                    // a second push follows, and skins 1001, 1002 and 1003 each get their own
                    // label.
                    if (o.Gold > 0)
                    {
                        GameInfo5.text = GameInfo4.text;
                        GameInfo4.text = GameInfo3.text;
                        GameInfo3.text = GameInfo2.text;
                        GameInfo2.text = GameInfo1.text;
                        GameInfo1.text = "<color=#ffffff>击落敌机</color>金币+" + o.Gold.ToString();
                        if (o.SkinGold > 0)
                        {
                            GameInfo5.text = GameInfo4.text;
                            GameInfo4.text = GameInfo3.text;
                            GameInfo3.text = GameInfo2.text;
                            GameInfo2.text = GameInfo1.text;
                            switch (o.SkinId)
                            {
                                case 1001:
                                    GameInfo1.text = "触发<color=#ffffff>【信仰之光】</color>金币+" + o.SkinGold.ToString();
                                    break;
                                case 1002:
                                    GameInfo1.text = "触发<color=#ffffff>【凤舞九天】</color>金币+" + o.SkinGold.ToString();
                                    break;
                                case 1003:
                                    GameInfo1.text = "触发<color=#ffffff>【死灵射线】</color>金币+" + o.SkinGold.ToString();
                                    break;
                            }
                        }
                    }
                }
            });

        }
        #endregion
    #region 泡泰UI信息
        /// <summary>
        /// On success only the matching entry is marked equipped and all others are cleared. The
        /// label then shows that entry's level, the list is rebuilt and the scroll view closes; a
        /// failure only shows the message.
        /// </summary>
        private void onEquipCannonMultiple(object obj)
        {
            var data = obj as Actor_CannonMultipleEquip;
            if (data.Error == ErrorCode.ERR_Success)
            {
                foreach (var info in MapHelper.CannonMultipleInfos)
                {
                    if (info.CannonMultipleId == data.CannonMultipleId)
                    {
                        info.IsEquip = true;
                        textPaoTai.text = info.Level.ToString();
                    }
                    else
                    {
                        info.IsEquip = false;
                    }
                }
                PaoTaiInfoInit(Transform.Find("Down/Scroll View/Viewport/Content"));
                Transform.Find("Down/Scroll View").gameObject.SetActive(false);
            }
            else
            {
                FlyingComponent.Instance.ShowTips(data.Message);
            }
        }

        /// <summary>
        /// On success the entry is marked unlocked but not equipped. At level 100 novice step 7 is
        /// shown, which points at btnAddPaoBei, instead of equipping automatically; any other level
        /// sends an equip request at once. The list and ZhiShengButton are then refreshed, and the
        /// unlock panel slides back.
        /// </summary>
        private void onUnLockCannonMultipe(object obj)
        {
            var data = obj as Actor_CannonMultipleUnLock;
            if (data.Error == ErrorCode.ERR_Success)//解锁成功
            {
                foreach (var item in MapHelper.CannonMultipleInfos)
                {
                    if (item.CannonMultipleId == data.CannonMultipleId)
                    {
                        item.IsUnLock = true;
                        item.IsEquip = false;
                        FlyingComponent.Instance.ShowTips("火力" + item.Level.ToString() + "解锁成功！");
                        if (item.Level == 100)
                        {
                            NoviceComponent.Instance.ShowNoviceStep(7);
                            break;
                        }
                        else
                        {
                            SessionComponent.Instance.Session.Send(new Actor_CannonMultipleEquip() { CannonMultipleId = data.CannonMultipleId });
                            break;
                        }
                    }
                }
                PaoTaiInfoInit(Transform.Find("Down/Scroll View/Viewport/Content"));
                var info = MapHelper.CannonMultipleMaxUnloCkInfo();
                if (info == null)
                {
                    PaoTaiUnLockBtn.transform.Find("ZhiShengButton").gameObject.SetActive(false);
                }
                else
                {
                    if (info.Level < 5000)
                    {
                        PaoTaiUnLockBtn.transform.Find("ZhiShengButton").gameObject.SetActive(true);
                    }
                    else
                    {
                        PaoTaiUnLockBtn.transform.Find("ZhiShengButton").gameObject.SetActive(false);
                    }
                }
                PaoTaiUnLockBtnIsShow = false;
                PaoTaiUnLockBtn.transform.DOLocalMoveX(0, 0.3f);
            }
            else
            {
                FlyingComponent.Instance.ShowTips(data.Message);
            }
        }

        #endregion

        /// <summary>
        /// Runs each time the window is shown. It redraws currencies and item counts, resets the
        /// boss and auto-attack flags to false, clears planes and bullets, and asks for red pocket
        /// and activity data.
        /// </summary>
        public override void Open()
        {
            base.Open();
            textRedDiamond.text = UserComponent.Instance.User.RedDiamond.ToString();
            // Gold below 10000000 is shown raw, and above that in 万 with two decimals; 12345678
            // shows as 1234.57万.
            textCoin.text = UserComponent.Instance.User.Gold < 10000000 ? UserComponent.Instance.User.Gold.ToString() : (UserComponent.Instance.User.Gold / 10000.0f).ToString("#0.00") + "万";
            if (MapHelper.GetEquipedCannonMultipleInfo() != null)
            {
                textPaoTai.text = MapHelper.GetEquipedCannonMultipleInfo().Level.ToString();
                PaoTaiInfoInit(Transform.Find("Down/Scroll View/Viewport/Content"));
            }
            DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.ChangeBossRound);
            DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.ChangeBossRound, false);
            DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.AutoAttackChange);
            DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.AutoAttackChange, false);
            GameBackgroundComponent.Instance.ChangeBg(false);
            Transform.Find("Down/Scroll View").gameObject.SetActive(false);
            Game.Scene.GetComponent<PlaneComponent>().ClearAllPlane(999999);
            Game.Scene.GetComponent<FireComponent>().ClearAllBullet();
            WorldBossComponent.Instance.IsInBoss = false;
            // Novice step 4 and the player's entry start only after the loading bar finishes.
            ShowLoading(() =>
            {
                NoviceComponent.Instance.ShowNoviceStep(4);
                Game.Scene.GetComponent<PlayerComponent>().StartEnter();
            });
            btnRedPocket.transform.gameObject.SetActive(MapHelper.CurrentMapId == 2);

            KuangBaoItemCountText.text = BagComponent.Instance.GetItemNumByItemId(ItemIdType.FrenzyCard).ToString();
            BingDongItemCountText.text = BagComponent.Instance.GetItemNumByItemId(ItemIdType.FreezeCard).ToString();
            SuoDingItemCountText.text = BagComponent.Instance.GetItemNumByItemId(ItemIdType.LockCard).ToString();
            QiSheItemCountText.text = BagComponent.Instance.GetItemNumByItemId(103).ToString();

            BingDongImage.gameObject.SetActive(false);
            BingDongAnimation.gameObject.SetActive(false);

            SessionComponent.Instance.Session.Send(new Actor_GetRedPocketProgressEx());
            SessionComponent.Instance.Session.Send(new Actor_GetNewUserActivity());

            MoreMiniGameBtn.gameObject.SetActive(false);
            if (UserComponent.Instance.User.VIP >= 3)
            {
                MoreMiniGameBtn.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Resets the loading bar to 0% and runs action after the bar completes.
        /// </summary>
        public void ShowLoading(Action action = null)
        {
            Loading.gameObject.SetActive(true);
            Loading.transform.Find("Slider").GetComponent<Slider>().value = 0;
            Loading.transform.Find("Slider/Text").GetComponent<Text>().text = "加载资源中...0%";
            IEnumeratorTool.StartCoroutine(OnLoading(action));
        }

        /// <summary>
        /// Takes 100 steps of one percent, each waiting RandomHelper.RandomNumber(1, 2) hundredths
        /// of a second. It then waits 0.5 seconds, hides the overlay and calls action if one was
        /// given.
        /// </summary>
        private IEnumerator OnLoading(Action action)
        {
            int count = 0;
            while (count < 100)
            {
                count++;
                Loading.transform.Find("Slider").GetComponent<Slider>().value = count / 100f;
                Loading.transform.Find("Slider/Text").GetComponent<Text>().text = "加载资源中..." + count.ToString() + "%";
                yield return new WaitForSeconds(RandomHelper.RandomNumber(1, 2) / 100f);
            }
            yield return new WaitForSeconds(0.5f);
            Loading.gameObject.SetActive(false);
            if (action != null)
            {
                action();
            }
        }
    }
}
