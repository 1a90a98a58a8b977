/*
 * Shows recharge rebate tiers: each tier lists its rewards, today's recharge progress toward its
 * price and a button that matches its state. Open requests the tier data. Each data payload
 * replaces FanLiDatas and toDayCharge, then either sets up the loop list or resizes and redraws
 * it. A successful claim shows the rewards, requests the tier data again so the row states update,
 * and refreshes the bag. Closing the window opens the next window waiting in the novice popup
 * queue, if there is one.
 */
using BDFramework.DataListener;
using BDFramework.ResourceMgr;
using BDFramework.UFlux;
using BDFramework.UI;
using ETHotfix;
using Google.Protobuf.Collections;
using SuperScrollView;
using UnityEngine.UI;

namespace MeldaVex.UI
{
    [UIAttribute((int)WinEnum.Win_FanLi, @"Windows/UFlux/FanLi/Window_FanLi")]
    public class Window_FanLi : AWindow
    {
        [TransformPath("ScrollView")]
        public LoopListView2 loopListView2;
        [TransformPath("BtnClose")]
        public Button BtnClose;
        /// <summary>
        /// 返利数据
        /// </summary>
        private RepeatedField<ChargeFanLiData> FanLiDatas;
        /// <summary>
        /// 今日充值数量
        /// </summary>
        private int toDayCharge;
        /// <summary>
        /// Makes sure InitListView runs only for the first data payload.
        /// </summary>
        private bool _isLoopListViewInit = false;//是否初始化

        public Window_FanLi(string path) : base(path)
        {
        }

        public Window_FanLi(UnityEngine.Transform transform) : base(transform)
        {
        }

        public override void Init()
        {
            base.Init();
            BtnClose.onClick.AddListener(
              () => {
                  Close();
                  // Closing hands off to the next queued popup window, one per close.
                  if (NoviceComponent.Instance.FirPoputUpQueue.Count > 0)
                  {
                      WinEnum win = NoviceComponent.Instance.FirPoputUpQueue.Dequeue();
                      UIManager.Inst.ShowWindow(win, true);
                  }
              });
            ETHotfix.DataListenerComponent.Instance.ProtoDataListenerServer.AddListener<Actor_GetChargeFanLiData>(Msg.GetChargeFanLiData, OnGetChargeFanLiData, -1, -1, false);
            ETHotfix.DataListenerComponent.Instance.ProtoDataListenerServer.AddListener<Actor_GetChargeFanLiReward>(Msg.GetChargeFanLiReward, OnGetChargeFanLiReward, -1, -1, false); 
        }

        private void OnGetChargeFanLiReward(Actor_GetChargeFanLiReward obj)
        {
            // A non-zero error only shows the server message; no data request or bag refresh
            // happens.
            if (obj.Error != 0)
            {
                ETHotfix.FlyingComponent.Instance.ShowTips(obj.Message);
                return;
            }
            ETHotfix.ItemGetComponent.Instance.ShowItemGet((int)obj.Gold,
                (int)obj.RedDiamond, 0, obj.Items, false);
            // Asks for the tier data again so the claimed tier comes back with TodayIsGet set and
            // its row is redrawn through OnGetChargeFanLiData.
            SessionComponent.Instance.Session.Send(new Actor_GetChargeFanLiData());
            BagComponent.Instance.GetBagInfos();
        }

        private void OnGetChargeFanLiData(Actor_GetChargeFanLiData obj)
        {
            // The payload replaces both the tier list and today's total, which OnGetItemByIndex
            // reads for every row.
            FanLiDatas = obj.ChargeFanLiDatas;
            toDayCharge = obj.TodayCharge;
            if (_isLoopListViewInit)
            {
                loopListView2.SetListItemCount(FanLiDatas.Count, true);
                loopListView2.RefreshAllShownItem();
            }
            else
            {
                _isLoopListViewInit = true;
                loopListView2.InitListView(FanLiDatas.Count, OnGetItemByIndex);
            }  
        }

        /// <summary>
        /// 创建元素
        /// </summary>
        /// <returns></returns>
        private LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
        {
            if (index < 0)
            {
                return null;
            }
            // FanLiDatas stays null until the first payload, but the list is set up only after
            // that payload, so rows are never requested before it.
            if (index >= FanLiDatas.Count)
            {
                return null;
            }
            ChargeFanLiData charge = FanLiDatas[index];
            LoopListViewItem2 item = listView.NewListViewItem("ItemPrefab");
            // Stored on the pooled row so the icon callback can tell whether the row still shows
            // this tier.
            item.UserObjectData = charge;
            // Gold and red diamond amounts are divided by 10000 before the unit suffix is added.
            item.transform.Find("1/Image/Text").GetComponent<Text>().text =  (charge.Gold / 10000).ToString() + "万";//金币货币万
            item.transform.Find("1/Name").GetComponent<Text>().text =  "金币";
            item.transform.Find("2/Image/Text").GetComponent<Text>().text =  (charge.RedDiamond / 10000).ToString() + "元";//红包货币万
            item.transform.Find("2/Name").GetComponent<Text>().text = "红包";
            if (charge.Items.Count > 0)
            {
                item.transform.Find("3").gameObject.SetActive(true);
                // Only the first item of a tier is shown, even when more exist. A late icon is
                // dropped once the pooled row shows another tier.
                BResources.AsyncLoad<UnityEngine.GameObject>("Prefabs/Items/" + charge.Items[0].ItemId.ToString(),
                prefab => {
                    if (prefab != null && item.UserObjectData == charge)
                    {
                        item.transform.Find("3/ItemImage").GetComponent<Image>().sprite = prefab.GetComponent<UnityEngine.SpriteRenderer>().sprite;
                        item.transform.Find("3/ItemImage").GetComponent<Image>().SetNativeSize();
                    }
                });
                item.transform.Find("3/Image/Text").GetComponent<Text>().text = charge.Items[0].Num.ToString() ?? "";
                item.transform.Find("3/Name").GetComponent<Text>().text = BagComponent.Instance.GetItemName((int)charge.Items[0].ItemId) ;
            }
            else
            {
                item.transform.Find("3").gameObject.SetActive(false);
            }
            // Progress is capped at the price once today's total passes it. For example, with
            // price 100, a total of 150 shows 100/100 and a total of 40 shows 40 / 100. A total of
            // exactly 100 takes the second branch.
            item.transform.Find("BtnBuy/CurrentV").GetComponent<Text>().text = toDayCharge > charge.Price ? string.Format("{0}/{1}", charge.Price, charge.Price) : string.Format("{0} / {1}", toDayCharge, charge.Price);//较少一个角标
            item.transform.Find("Title").GetComponent<Text>().text =  string.Format("累积充值\n<size=36><color=yellow>{0}</color></size>元", charge.Price);

            // All three buttons are hidden first because rows are pooled and may still show a
            // previous tier's state; exactly one is then turned on.
            item.transform.Find("BtnBuy").gameObject.SetActive(false);
            item.transform.Find("BtnGet").gameObject.SetActive(false);
            item.transform.Find("BtnHasGet").gameObject.SetActive(false);

            // Already claimed today comes before the progress check, so a claimed tier never shows
            // the get button.
            if (charge.TodayIsGet)
            {
                item.transform.Find("BtnHasGet").gameObject.SetActive(true);
            }
            else 
            {
                // The total must reach the price, so equality counts as reached.
                if (toDayCharge >= charge.Price)
                {
                    //达到充值数量
                    item.transform.Find("BtnGet").gameObject.SetActive(true);

                    // Listeners are cleared before adding one because the pooled button may still
                    // hold a claim for another tier.
                    item.transform.Find("BtnGet").GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
                    item.transform.Find("BtnGet").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
                       () => {
                           SessionComponent.Instance.Session.Send(new Actor_GetChargeFanLiReward() { FanLiId = charge.FanLiId });
                       });
                }
                else
                {
                    //未达到充值数量
                    item.transform.Find("BtnBuy").gameObject.SetActive(true);

                    item.transform.Find("BtnBuy").GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
                    item.transform.Find("BtnBuy").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(
                        () => {
                            // A tier not yet reached sends the player to the discount store window
                            // instead of claiming.
                            UIManager.Inst.ShowWindow(WinEnum.Win_DiscountStore, true);
              });
                }
            }
            return item;
        }

        public override void Open()
        {
            base.Open();
            // Asks for fresh tier data on every open; the list is drawn when the reply reaches
            // OnGetChargeFanLiData.
            SessionComponent.Instance.Session.Send(new Actor_GetChargeFanLiData());
        }
    }
}
