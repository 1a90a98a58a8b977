/*
 * Runs the main battle HUD. Init wires buttons that send requests over the session, and registers
 * data listeners whose callbacks redraw the screen when the server pushes monsters, bag contents
 * or item-use results. Monster pushes store the level in MonsterLevel so the gold reward (level ×
 * cannon multiple × in-battle count) can be recomputed when the cannon changes. LiveTime is
 * shared: the boss countdown coroutine decrements it and a successful freeze result extends it.
 * Item buttons check the locally stored bag before sending Actor_UseItem, and the counts on them
 * are redrawn only when an AllBagInfo message arrives.
 */
using System.Collections;
using System.Collections.Generic;
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.Sql;
using BDFramework.UFlux;
using BDFramework.UI;
using DG.Tweening;
using ETModel;
using Google.Protobuf.Collections;
using WelrovoBMSystem.GameData;
using MouseManager;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace ETHotfix
{
    [UI((int) WinEnum.Win_Main,  "Windows/UFlux/Main/Window_Main")]
    public class Window_Main : AWindow
    {
        #region 组件
        [TransformPath("Function/RedDiamond/Sum")]
        public Text RedDiamondRewardText;
        [TransformPath("Function/GoldCoin/Sum")]
        public Text GoldRewardText;

        [TransformPath("Function/BoomButton/Num")]
        public Text ShengJianItemCountText;
        [TransformPath("Function/BoomButton")]
        public Button ShengJianButton;

        [TransformPath("Function/BossButton/Num")]
        public Text LingPaiItemCountText;
        [TransformPath("Function/BossButton")]
        public Button LingPaiButton;
        
        [TransformPath("Function/FrenzyButton/Num")]
        public Text KuangBaoItemCountText;
        [TransformPath("Function/FrenzyButton")]
        public Button KuangBaoButton;
        [TransformPath("Function/FrenzyButton/CoolDownTime")]
        public Image KuangBaoCoolDownTimeImage;
        [TransformPath("Function/FrenzyButton/CoolDownTime/Time")]
        public Text KuangBaoCoolDownTimeText;

        [TransformPath("Function/FrozenButton/Num")]
        public Text BingDongItemCountText;
        [TransformPath("Function/FrozenButton")]
        public Button BingDongButton;
        [TransformPath("Function/FrozenButton/CoolDownTime")]
        public Image BingDongCoolDownTimeImage;
        [TransformPath("Function/FrozenButton/CoolDownTime/Time")]
        public Text BingDongCoolDownTimeText;
        [TransformPath("Function/StateButton")] 
        public Button BossAttackButton;

        [TransformPath("NameInfo/Name/MonsterName")]
        public Text MonsterNameText;
        [TransformPath("HpBarInfo/HPbar/Fill Area/Fill")]
        public Image MonsterHpImagebar;
        [TransformPath("HpBarInfo/FlushButton/FlushText")]
        public Text FlushCoolDownTimeText;
        [TransformPath("HpBarInfo/FlushButton")]
        public Button FlushButton;
        
        [TransformPath("HpBarInfo/Boss")]
        public Transform GameBossTrans;
        [TransformPath("HpBarInfo/Boss/BossState/StateText")]
        public Text BossStateText;
        [TransformPath("HpBarInfo/Boss/Time/TimeNum")]
        public Text BossTimeText;
        
        [TransformPath("Function/AutoFightButton")]
        public Button AutoAttackButton;
        
        
        [TransformPath("HpBarInfo")] 
        public Transform HpBarInfoTrans;
        [TransformPath("NameInfo")] 
        public Transform NameInfoTrans;
        [TransformPath("Function/StateButton/Name")]
        public Text BossActionPercent;
        [TransformPath("Function/StateButton/Bar")]
        public Image BossImagePercent;
        /// <summary>
        /// Seconds the refresh button stays locked after a click, and also the value ReflushTime is
        /// reset to when that countdown finishes.
        /// </summary>
        private const int REFLUSHCOOLDOWNTIME = 30;
        /// <summary>
        /// Remaining refresh cooldown in seconds. The click handler sets it and
        /// OnReflushTimeCoroutine counts it down.
        /// </summary>
        private int ReflushTime;
        /// <summary>
        /// Read once in Init to set the visibility of the auto-fight button's "btn" child. Because
        /// it starts false, that child starts hidden.
        /// </summary>
        private bool IsAutoFight = false;
        /// <summary>
        /// Boss seconds left. Monster pushes set it, freeze results add to it, and OnBossLiveTime
        /// decrements it once per second.
        /// </summary>
        private int LiveTime;
        private List<long> GoldLog;
        #endregion
        #region 全局变量

        /// <summary>
        /// Gate for the refresh button. A click clears it, and the end of OnReflushTimeCoroutine
        /// sets it back.
        /// </summary>
        private bool CanUseReflush = true;
        /// <summary>
        /// Level of the last monster in the latest push, starting at 1. BatteryOrCannonChange uses
        /// it to recompute the reward without a monster list.
        /// </summary>
        private int MonsterLevel = 1;
        /// <summary>
        /// Loop condition of OnBossLiveTime. Each boss in a monster push sets it to true.
        /// </summary>
        private bool IsAlive = true;
        /// <summary>
        /// Handle from IEnumeratorTool.StartCoroutine for the boss countdown. It is kept so the
        /// running countdown can be stopped before a new one starts.
        /// </summary>
        private int BossLiveTimeId;
        #endregion
        public Window_Main(string path) : base(path)
        {
        }

        public override  void Init()
        {
            base.Init();
            // Hands the KuangBao, BingDong and LingPai button transforms to FlyingComponent.
            FlyingComponent.Instance.KuangBaoTrans = KuangBaoButton.transform;
            FlyingComponent.Instance.BingDongTrans = BingDongButton.transform;
            FlyingComponent.Instance.LingPaiTrans = LingPaiButton.transform;
            FlushCoolDownTimeText.text = "";
            CanUseReflush = true;
            // While unlocked, a click sends the refresh request and locks the button for
            // REFLUSHCOOLDOWNTIME seconds. While locked, it only shows a tip. ReflushTime is set
            // before the coroutine starts because the coroutine's first step reads it.
            FlushButton.onClick.AddListener(() =>
            {
                if (CanUseReflush)
                {
                    SessionComponent.Instance.Session.Send(new Actor_ManualRefreshMonster());
                    ReflushTime = REFLUSHCOOLDOWNTIME;
                    CanUseReflush = false;
                    IEnumeratorTool.StartCoroutine(OnReflushTimeCoroutine());
                }
                else
                {
                    FlyingComponent.Instance.ShowTips("还找到新的怪物，稍后在试哦~");
                }
            });
            AutoAttackButton.transform.Find("btn").gameObject.SetActive(IsAutoFight);
            //监听刷新怪物
            DataListenerTools.AddListener(DataListenerServer.GetService("AutoRefreshMonster"),Msg.AutoRefreshMonster,o =>
            {
                // The reward uses a multiple of 10 when no cannon is equipped, otherwise the
                // equipped cannon's Level. Example: level 5, multiple 10 and 3 in battle give
                // "150". Each monster overwrites the same labels, so with several monsters the
                // last one's level, name and boss state remain.
                var monsters = o as RepeatedField<Monster>;
                var personCount = MapHelper.GetInBattleCount();
                long multiple = 10;
                var info = MapHelper.GetEquipedCannonMultipleInfo();
                if (info != null)
                {
                    multiple = info.Level;
                }
                foreach (var item in monsters)
                {
                    MonsterLevel = item.Level;
                    GoldRewardText.text = (item.Level * multiple * personCount).ToString();
                    MonsterNameText.text = item.Name;
                    GameBossTrans.gameObject.SetActive(item.IsBoos);
                    if (item.IsBoos)
                    {
                        IsAlive = true;
                        // The countdown coroutine reads LiveTime on every tick, so the value from
                        // this push becomes its starting point.
                        LiveTime = item.LiveTime;
                        // A new countdown coroutine is started for each boss; an earlier one still
                        // running is stopped first, so only one decrements LiveTime.
                        IEnumeratorTool.StopCoroutine(BossLiveTimeId);
                        BossLiveTimeId = IEnumeratorTool.StartCoroutine(OnBossLiveTime());
                    }
                }
                // The HP bar is reset to full after every push, including one with an empty list.
                MonsterHpImagebar.fillAmount =1;
            });
            //监听手动刷新怪物
            DataListenerTools.AddListener(DataListenerServer.GetService("ManualRefreshMonster"),Msg.ManualRefreshMonster,o =>
            {
                // Handled exactly like the automatic push, including stopping and restarting the
                // boss countdown for a boss.
                var monsters = o as RepeatedField<Monster>;
                var personCount = MapHelper.GetInBattleCount();
                long multiple = 10;
                var info = MapHelper.GetEquipedCannonMultipleInfo();
                if (info != null)
                {
                    multiple = info.Level;
                }
                foreach (var item in monsters)
                {
                    MonsterLevel = item.Level;
                    GoldRewardText.text = (item.Level * multiple * personCount).ToString();
                    MonsterNameText.text = item.Name;
                    GameBossTrans.gameObject.SetActive(item.IsBoos);
                    if (item.IsBoos)
                    {
                        IsAlive = true;
                        LiveTime = item.LiveTime;
                        IEnumeratorTool.StopCoroutine(BossLiveTimeId);
                        BossLiveTimeId = IEnumeratorTool.StartCoroutine(OnBossLiveTime());
                    }
                }
                MonsterHpImagebar.fillAmount =1;
            });
            DataListenerTools.AddListener(DataListenerComponent.Instance.CustomDataListenerServer ,Msg.BatteryOrCannonChange,o =>
            {
                // Recomputes the reward from the stored MonsterLevel and the current cannon and
                // in-battle count. Example: MonsterLevel 5, a cannon of Level 20 and 2 in battle
                // give "200".
                var personCount = MapHelper.GetInBattleCount();
                long multiple = 10;
                var info = MapHelper.GetEquipedCannonMultipleInfo();
                if (info != null)
                {
                    multiple = info.Level;
                }
                GoldRewardText.text = (MonsterLevel * multiple * personCount).ToString();
            });
            // Each item button first checks the count in BagComponent.
            KuangBaoButton.onClick.AddListener(OnKuangBaoButtonClick);
            BingDongButton.onClick.AddListener(OnBingDongButtonClick);
            ShengJianButton.onClick.AddListener(OnShengJianButtonClick);
            LingPaiButton.onClick.AddListener(OnLingPaiButtonClick);
            // 监听下发全部背包数据
            DataListenerTools.AddListener<RepeatedField<ItemInfo>>(DataListenerComponent.Instance.ProtoDataListenerServer,Msg.AllBagInfo,data =>
            {
                // Stores the whole bag in BagComponent. The click handlers query it, so the button
                // counts and the local checks come from the same data.
                BagComponent.Instance.ItemInfos = data;
                Debug.Log("收到背包消息");
                ShengJianItemCountText.text = BagComponent.Instance.GetItemNumByItemId(3).ToString();
                KuangBaoItemCountText.text = BagComponent.Instance.GetItemNumByItemId(ItemIdType.FrenzyCard).ToString();
                BingDongItemCountText.text = BagComponent.Instance.GetItemNumByItemId(ItemIdType.FreezeCard).ToString();
                LingPaiItemCountText.text = BagComponent.Instance.GetItemNumByItemId(103).ToString();

            });
            DataListenerTools.AddListener<Actor_UseItem>(DataListenerComponent.Instance.ProtoDataListenerServer,Msg.UseItem,data =>
            {
                // Error 0 is success. The server's Message is shown as a tip in both branches.
                if (data.Error == 0)
                {
                    FlyingComponent.Instance.ShowTips(data.Message);
                    // 狂暴倒计时UI
                    if (data.ItemId == ItemIdType.FrenzyCard)
                    {
                        // Starts the 30-second frenzy overlay. A second success before it ends
                        // starts another coroutine on the same widgets.
                        IEnumeratorTool.StartCoroutine(OnKuangBaoCoolDownCtrl(30));
                    }
                    // 冰冻
                    if (data.ItemId == ItemIdType.FreezeCard)
                    {
                        // Adds the item's Value, cast to int, to LiveTime, so the running boss
                        // countdown shows more seconds on its next tick. Example: LiveTime 12 with
                        // Value 5 shows 17 next. The 30-second freeze overlay then starts.
                        LiveTime += (int) data.Value;
                        IEnumeratorTool.StartCoroutine(OnBingDongCoolDownCtrl(30));
                    }
                    // Requests bag data again. The counts on the buttons change only when
                    // AllBagInfo is received.
                    BagComponent.Instance.GetBagInfos();
                }
                else
                {
                    FlyingComponent.Instance.ShowTips(data.Message);
                }
            });
            DataListenerTools.AddListener<GameObject>(DataListenerComponent.Instance.CustomDataListenerServer,Msg.RefreshUI,p =>
            {
                // Follows the given object. The name label sits 0.4 units below its world position
                // and the HP bar 2.5 units above it.
                var playerChangePos = p.transform.position;
                NameInfoTrans.position = playerChangePos + new Vector3(0, -0.4f, 0);
                HpBarInfoTrans.position = playerChangePos + new Vector3(0, 2.5f, 0);
            });
            // The boss-action bar starts empty with a prompt. Nothing else in this class changes
            // these two widgets.
            BossActionPercent.text = "请先点杀怪物获取进度";
            BossImagePercent.fillAmount = 0;
            BossAttackButton.onClick.AddListener(OnBossAttackButtonClick);
        }

        private void OnBossAttackButtonClick()
        {
            // Sent with no local check. Any response is handled outside this class.
            SessionComponent.Instance.Session.Send(new Actor_AttackBossMonster());
        }
        // 冰冻倒计时
        IEnumerator OnBingDongCoolDownCtrl(long value)
        {
            // Counts down from value to 0, showing each number for one second while the fill drops
            // from 1 to 0. Example: 30 shows 30…0 for about 31 seconds, then the overlay hides.
            var localValue = value;
            BingDongCoolDownTimeText.transform.parent.gameObject.SetActive(true);
            BingDongCoolDownTimeImage.fillAmount = localValue * 1.0f / value;
            while (localValue >= 0)
            {
                BingDongCoolDownTimeText.text = localValue.ToString();
                BingDongCoolDownTimeImage.fillAmount = localValue * 1.0f / value;
                yield return new WaitForSeconds(1.0f);
                // The check comes after the wait, so 0 stays visible for a full second before the
                // loop exits.
                if (localValue == 0)
                {
                    break;
                }
                localValue -= 1;
            }

            BingDongCoolDownTimeText.transform.parent.gameObject.SetActive(false);
        }
        // 狂暴倒计时
        IEnumerator OnKuangBaoCoolDownCtrl(long value)
        {
            // Same countdown as the BingDong overlay, driving the KuangBao widgets.
            var localValue = value;
            KuangBaoCoolDownTimeText.transform.parent.gameObject.SetActive(true);
            KuangBaoCoolDownTimeImage.fillAmount = localValue * 1.0f / value;
            while (localValue >= 0)
            {
                KuangBaoCoolDownTimeText.text = localValue.ToString();
                KuangBaoCoolDownTimeImage.fillAmount = localValue * 1.0f / value;
                yield return new WaitForSeconds(1.0f);
                if (localValue == 0)
                {
                    break;
                }
                localValue -= 1;
            }

            KuangBaoCoolDownTimeText.transform.parent.gameObject.SetActive(false);
        }
        /// <summary>
        /// Shows LiveTime once per second and plays the time clip on each tick at 10 or fewer
        /// seconds. After 0 has been shown for a second, it hides the boss panel. Reading the
        /// shared field on every tick is what lets freeze results extend a running countdown.
        /// </summary>
        IEnumerator OnBossLiveTime()
        {
            while (IsAlive)
            {
                if (LiveTime <= 10)
                {
                    ETModel.SoundComponent.Instance.PlayClip("Prefabs/Audio/time",0.8f);
                }
                BossTimeText.text = LiveTime.ToString();
                yield return new WaitForSeconds(1);
                if (LiveTime == 0)
                {
                    break;
                }

                LiveTime -= 1;
            }
            GameBossTrans.gameObject.SetActive(false);
        }
        IEnumerator OnReflushTimeCoroutine()
        {
            while (ReflushTime >= 0)
            {
                // Formats as mm:ss with zero padding, and whole hours are dropped by % 3600.
                // Example: 30 gives "00:30", and 75 gives minute 1 and second 15, so "01:15".
                var minute = ReflushTime % 3600 / 60;
                var seconds = ReflushTime % 60;
                var minuteText = minute.ToString();
                if (minute <10)
                {
                     minuteText = "0" + minute.ToString();
                }
                var secondsText = seconds.ToString();
                if (seconds<10)
                {
                    secondsText = "0" + seconds.ToString();
                }

                FlushCoolDownTimeText.text = minuteText + ":" + secondsText;
                yield return new WaitForSeconds(1);
                // 0 stays visible for a second before the button unlocks.
                if (ReflushTime == 0)
                {
                    break;
                }

                ReflushTime -= 1;
            }

            // Restores the field, blanks the label and re-enables the refresh button.
            ReflushTime = REFLUSHCOOLDOWNTIME;
            FlushCoolDownTimeText.text = "";
            CanUseReflush = true;
        }

        private void OnLingPaiButtonClick()
        {
            // The count comes from the last bag data stored in BagComponent, not from the server
            // at click time.
            if (BagComponent.Instance.GetItemNumByItemId(103) > 0)
            {
                var data = new Actor_UseItem();
                data.ItemId = 103; // 103是召唤BOSS的道具Id
                data.Num = 1;
                SessionComponent.Instance.Session.Send(data);
            }
            else
            {
                FlyingComponent.Instance.ShowTips("道具不足，无法使用召唤BOSS！");
            }
        }
        private void OnShengJianButtonClick()
        {
            if (BagComponent.Instance.GetItemNumByItemId(3) > 0)
            {
                var data = new Actor_UseItem();
                data.ItemId = 3; // 3是圣剑的道具Id
                data.Num = 1;
                SessionComponent.Instance.Session.Send(data);
            }
            else
            {
                FlyingComponent.Instance.ShowTips("道具不足，无法使用圣剑！");
            }
        }
        private void OnBingDongButtonClick()
        {
            // Sends one FreezeCard use when the bag holds any.
            if (BagComponent.Instance.GetItemNumByItemId(ItemIdType.FreezeCard) > 0)
            {
                var data = new Actor_UseItem();
                data.ItemId = ItemIdType.FreezeCard; // 102是冰冻的道具Id
                data.Num = 1;
                SessionComponent.Instance.Session.Send(data);
            }
            else
            {
                // When none are held, it opens Win_BuyItem and sends it a UIMessageData carrying
                // WinMsg.FreezeCard and the FreezeCard item id.
                FlyingComponent.Instance.ShowTips("道具不足，请兑换后使用");
                // 弹出兑换界面
                ManagerBase<UIManager,UIAttribute>.Inst.ShowWindow(WinEnum.Win_BuyItem,true);
                var msg = new UIMessageData(WinMsg.FreezeCard, ItemIdType.FreezeCard);
                ManagerBase<UIManager,UIAttribute>.Inst.SendMessage(WinEnum.Win_BuyItem,msg);
            }
        }
        private void OnKuangBaoButtonClick()
        {
            // Same flow as BingDong, using FrenzyCard and WinMsg.FrenzyCard.
            if (BagComponent.Instance.GetItemNumByItemId(ItemIdType.FrenzyCard) > 0)
            {
                var data = new Actor_UseItem();
                data.ItemId = ItemIdType.FrenzyCard; // 101是狂暴的道具Id
                data.Num = 1;
                SessionComponent.Instance.Session.Send(data);
            }
            else
            {
                FlyingComponent.Instance.ShowTips("道具不足，请兑换后使用");
                // 弹出兑换界面
                ManagerBase<UIManager,UIAttribute>.Inst.ShowWindow(WinEnum.Win_BuyItem,true);
                var msg = new UIMessageData(WinMsg.FrenzyCard, ItemIdType.FrenzyCard);
                ManagerBase<UIManager,UIAttribute>.Inst.SendMessage(WinEnum.Win_BuyItem,msg);
            }
        }

        /// <summary>
        /// These lifecycle overrides only call the AWindow implementations.
        /// </summary>
        public override void Open()
        {
            base.Open();
        }
        public override void Update()
        {
            base.Update();
        }
        public override void Close()
        {
            base.Close();
        }
        public override void Destroy()
        {
            base.Destroy();
        }
    }
}
