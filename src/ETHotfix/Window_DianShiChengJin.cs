/*
 * Displays a paid offer whose price and bonus percent come from the server, and lets the player
 * re-roll or buy it. Open clears the animation flag and requests data, and
 * OnGetDianShiChengJinDataResp stores the snapshot, fills the labels and places the values at once
 * through OnSetPriceAndPercent with count 0. ButtonRandom sends a refresh request, and a
 * successful reply sets IsInAnimation and runs a 30-step shuffle. When the shuffle ends, it clears
 * the flag and requests the data again, which repaints the window. Init must run first, because it
 * registers the listeners and fills the three Text and Transform lists the handlers index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BDFramework.DataListener;
using BDFramework.UFlux;
using BDFramework.UI;
using ETModel;
using UnityEngine;
using UnityEngine.UI;

namespace ETHotfix
{
    [UI((int) WinEnum.DianShiChengJin, "Windows/UFlux/DianShiChengJin/Window_DianShiChengJin")]
    public class Window_DianShiChengJin : AWindow
    {
        [TransformPath("BtnClose")]
        private Button BtnClose;

        [TransformPath("BtnHelp")]
        private Button BtnHelp;

        [TransformPath("BuyButton")]
        private Button BuyButton;

        /// <summary>
        /// Last snapshot from the server; null until the first data response, and both action
        /// buttons return silently while it is null.
        /// </summary>
        private Actor_GetDianShiChengJinData dianShiChengJinData;

        public Window_DianShiChengJin(string path) : base(path)
        {
        }

        public override void Init()
        {
            base.Init();
            // Each close shows at most one window taken from the NoviceComponent queue, so queued
            // pop-ups appear one per close.
            BtnClose.onClick.AddListener(() =>
            {
                Close();
                if (NoviceComponent.Instance.FirPoputUpQueue.Count > 0)
                {
                    var winEnum = NoviceComponent.Instance.FirPoputUpQueue.Dequeue();
                    UIManager.Inst.ShowWindow(winEnum, true);
                } 
            });
            BtnHelp.onClick.AddListener(() =>
            {
                UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
                var uiMessageData = new UIMessageData(WinMsg.CustomMessage,
                    "1.点击【点石成金】按钮可获得价格与赠送的加成比例，最高可加送500%；\n2.每次【点石成金】都有概率触发超值的加成比例；" +
                    "\n3.活动加成比例维持到次日零点，每日首次【点石成金】免费，后续则需要消耗红钻，本活动每日限购3次，完成支付金币直接到账，同" +
                    "时会发送邮件告知您；\n4.活动问题可联系客服QQ：123456789");
                UIManager.Inst.SendMessage(WinEnum.Win_Popout, uiMessageData);
            });
            // The guards run in order: no data, no purchases left, animation running. After that,
            // ChargeId is looked up in GameChargeModel.data, and if nothing matches, nothing
            // happens. The pay window is shown before ShowPayInfo is sent to it.
            BuyButton.onClick.AddListener(() =>
            {
                SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
                if (dianShiChengJinData == null)
                {
                    return;
                }
                if (dianShiChengJinData.CanBuyCount <= 0)
                {
                    FlyingComponent.Instance.ShowTips("今日没有购买次数了哦，请明日再来");
                    return;
                }

                if (IsInAnimation)
                {
                    FlyingComponent.Instance.ShowTips("正在点石成金，请稍候");
                    return;
                }
                var chargeModel =
                    ChargeComponent.Instance.GameChargeModel.data.Find(p => p.Id == dianShiChengJinData.ChargeId);
                if (chargeModel == null)
                {
                    return;
                }
                UIManager.Inst.ShowWindow(WinEnum.Win_Pay, true);
                var messageData = new UIMessageData(WinMsg.ShowPayInfo, chargeModel);
                UIManager.Inst.SendMessage(WinEnum.Win_Pay, messageData);
            });

            // Both listeners are registered here, before Open sends the first request, so no
            // response arrives unhandled.
            DataListenerTools.AddListener<Actor_GetDianShiChengJinData>(DataListenerComponent.Instance.ProtoDataListenerServer,
                Msg.DianShiChengJinData, OnGetDianShiChengJinDataResp);

            DataListenerTools.AddListener<Actor_DianShiChengJinDataRefresh>(
                DataListenerComponent.Instance.ProtoDataListenerServer,
                Msg.DianShiChengJinRefresh, DianShiChengJinDataRefreshResp);

            // Builds three parallel lists in which index 0 is slot 1. OnSetPriceAndPercent writes
            // indexes 0 to 2, and the marker choice uses AddTypeTrans[0..2], so each list needs
            // exactly three entries.
            for (int i = 1; i <= 3; i++)
            {
                PriceTextList.Add(Transform.Find($"Info/ScrollViewPrice/Viewport/Content/Price_{i}/Text")
                    .GetComponent<Text>());

                PercentTextList.Add(Transform.Find($"Info/ScrollViewAddPercent/Viewport/Content/AddPercent_{i}/Text")
                    .GetComponent<Text>());
                AddTypeTrans.Add(Transform.Find($"AddType/{i}"));
            }

            // Uses the same three guards as the buy button, so no re-roll starts while one is
            // animating or the daily count is used up. The reply arrives at
            // DianShiChengJinDataRefreshResp.
            Transform.Find("ButtonRandom").GetComponent<Button>().onClick.AddListener(() =>
            {
                SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
                if (dianShiChengJinData == null)
                {
                    return;
                }
                if (dianShiChengJinData.CanBuyCount <= 0)
                {
                    FlyingComponent.Instance.ShowTips("今日没有购买次数了哦，请明日再来");
                    return;
                }

                if (IsInAnimation)
                {
                    FlyingComponent.Instance.ShowTips("正在点石成金，请稍候");
                    return;
                }

                SessionComponent.Instance.Session.Send(new Actor_DianShiChengJinDataRefresh());
            });
        }

        private void DianShiChengJinDataRefreshResp(Actor_DianShiChengJinDataRefresh obj)
        {
            // On error only the server message is shown; IsInAnimation stays false, so the buttons
            // remain usable.
            if (obj.Error != ErrorCode.ERR_Success)
            {
                FlyingComponent.Instance.ShowTips(obj.Message);
                return;
            }
            // The flag blocks both buttons until OnSetPriceAndPercent finishes its count > 0
            // branch.
            IsInAnimation = true;
            SoundComponent.Instance.PlayClip("Prefabs/Audio/slot", 0.2f);
            // With count 30, the waits are 0.005 s × (1 + 2 + … + 30) = 0.005 × 465, giving a
            // shuffle of about 2.3 s.
            IEnumeratorTool.StartCoroutine(OnSetPriceAndPercent(obj.FinalPrice, obj.FinalPercent, 30));
        }

        private void OnGetDianShiChengJinDataResp(Actor_GetDianShiChengJinData obj)
        {
            dianShiChengJinData = obj;
            Transform.Find("BuyButton/Text").GetComponent<Text>().text = $"{obj.FinalPrice}元";  
            Transform.Find("GoldInfo/OldGold").GetComponent<Text>().text = obj.OldGold.ToString();
            Transform.Find("GoldInfo/Gold").GetComponent<Text>().text = obj.NewGold.ToString();
            // Adds the base 100 to the bonus; for example, FinalPercent 50 shows "150%".
            Transform.Find("GoldInfo/OldGold/Percent/Label").GetComponent<Text>().text = $"{obj.FinalPercent + 100}%";
            // A RefreshCost of 0 shows the free label; any other value shows the same fixed text,
            // not the cost itself.
            Transform.Find("ButtonRandom/Text").GetComponent<Text>().text = obj.RefreshCost == 0 ? "免费" : "2k";
            // Clamps a negative count to 0 so the label never shows a negative number.
            var leftCount = obj.CanBuyCount <= 0 ? 0 : obj.CanBuyCount;
            Transform.Find("InfoData/Text").GetComponent<Text>().text = $"今日剩余可购买次数：{leftCount}次";
            foreach (var trans in AddTypeTrans)
            {
                trans.gameObject.SetActive(false);
            }
            // Shows exactly one marker: at most 50 selects the first, 51–100 the second, and above
            // 100 the third. For example, 100 selects the second and 105 the third.
            if (obj.FinalPercent <= 50)
            {
                AddTypeTrans[0].gameObject.SetActive(true);
            }
            else if (obj.FinalPercent <= 100)
            {
                AddTypeTrans[1].gameObject.SetActive(true);
            }
            else
            {
                AddTypeTrans[2].gameObject.SetActive(true);
            }

            // Count 0 skips the shuffle and the end branch, so this call neither clears the flag
            // nor sends another request.
            IEnumeratorTool.StartCoroutine(OnSetPriceAndPercent(obj.FinalPrice, obj.FinalPercent));
        }

        private bool IsInAnimation;
        /// <summary>
        /// Filled once in Init; index i refers to the slot built from i + 1.
        /// </summary>
        private List<Text> PriceTextList = new List<Text>();
        private List<Text> PercentTextList = new List<Text>();
        private List<Transform> AddTypeTrans = new List<Transform>();
        /// <summary>
        /// Values drawn at random for the slots that do not show the final offer.
        /// </summary>
        private List<int> PriceValueList = new List<int>
        {
            6, 28, 88, 168, 288, 358
        };

        private List<int> PercentValueList = new List<int>
        {
            25, 30, 35, 40, 50, 60, 70, 80, 90, 100, 105, 110, 115, 120, 130, 140, 150, 180, 200, 250, 300, 350, 400
        };

        /// <summary>
        /// Runs count randomized frames, then leaves the final price and percent in the middle slot
        /// and random values in the other two.
        /// </summary>
        IEnumerator OnSetPriceAndPercent(int finalPrice, int finalPercent, int count = 0)
        {
            int tmpCount = 0;
            while (tmpCount < count)
            {
                // Fresh copies are made every step, and each pick is removed. Because the pools
                // hold no duplicates, the three slots never show the same value within one step.
                var tmpPriceValueList = new List<int>(PriceValueList);
                var tmpPercentValueList = new List<int>(PercentValueList);

                var price = tmpPriceValueList[RandomHelper.RandomNumber(0, tmpPriceValueList.Count)];
                tmpPriceValueList.Remove(price);
                var percent = tmpPercentValueList[RandomHelper.RandomNumber(0, tmpPercentValueList.Count)];
                tmpPercentValueList.Remove(percent);
                PriceTextList[0].text = price + "元";
                PercentTextList[0].text = percent + "%";

                var price1 = tmpPriceValueList[RandomHelper.RandomNumber(0, tmpPriceValueList.Count)];
                tmpPriceValueList.Remove(price1);
                var percent1 = tmpPercentValueList[RandomHelper.RandomNumber(0, tmpPercentValueList.Count)];
                tmpPercentValueList.Remove(percent1);
                PriceTextList[1].text = price1 + "元";
                PercentTextList[1].text = percent1 + "%";

                var price2 = tmpPriceValueList[RandomHelper.RandomNumber(0, tmpPriceValueList.Count)];
                tmpPriceValueList.Remove(price2);
                var percent2 = tmpPercentValueList[RandomHelper.RandomNumber(0, tmpPercentValueList.Count)];
                tmpPercentValueList.Remove(percent2);
                PriceTextList[2].text = price2 + "元";
                PercentTextList[2].text = percent2 + "%";

                // The pre-increment makes the nth wait 0.005 × n seconds, so the shuffle slows
                // down as it goes; for example, step 30 waits 0.15 s.
                yield return new WaitForSeconds(0.005f * (++tmpCount));
            }

            var tmpPriceValueList1 = new List<int>(PriceValueList);
            var tmpPercentValueList1 = new List<int>(PercentValueList);
            // The result always lands in slot index 1, the middle one.
            PriceTextList[1].text = finalPrice + "元";
            PercentTextList[1].text = finalPercent + "%";

            // Removing the final values keeps them out of the pools used for the two side slots.
            tmpPriceValueList1.Remove(finalPrice);
            tmpPercentValueList1.Remove(finalPercent);
            var price3 = tmpPriceValueList1[RandomHelper.RandomNumber(0, tmpPriceValueList1.Count)];
            tmpPriceValueList1.Remove(price3);
            var percent3 = tmpPercentValueList1[RandomHelper.RandomNumber(0, tmpPercentValueList1.Count)];
            tmpPercentValueList1.Remove(percent3);
            PriceTextList[0].text = price3 + "元";
            PercentTextList[0].text = percent3 + "%";

            var price4 = tmpPriceValueList1[RandomHelper.RandomNumber(0, tmpPriceValueList1.Count)];
            tmpPriceValueList1.Remove(price4);
            var percent4 = tmpPercentValueList1[RandomHelper.RandomNumber(0, tmpPercentValueList1.Count)];
            tmpPercentValueList1.Remove(percent4);
            PriceTextList[2].text = price4 + "元";
            PercentTextList[2].text = percent4 + "%";

            // Only the refresh path passes count > 0. It stops the slot sound, unblocks the
            // buttons and re-requests the data. The reply comes back through this method with
            // count 0, which ends the cycle.
            if (count > 0)
            {
                SoundComponent.Instance.Stop("Prefabs/Audio/slot");
                IsInAnimation = false;
                SessionComponent.Instance.Session.Send(new Actor_GetDianShiChengJinData());
            }
        }
        /// <summary>
        /// Each open clears the animation flag and fetches fresh data, and the reply repaints every
        /// label.
        /// </summary>
        public override void Open()
        {
            base.Open();
            IsInAnimation = false;
            SessionComponent.Instance.Session.Send(new Actor_GetDianShiChengJinData());
        }
    }
}
