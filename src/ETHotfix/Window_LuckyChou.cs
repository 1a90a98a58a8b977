/*
 * Runs a lucky-draw window. Open asks the server for the draw state, and OnGetLuckyChouData writes
 * the free count, luck value and button prices; on the first reply only, it also fills the prize
 * board. The single-draw and ten-draw buttons send a free draw request at once, or first show a
 * diamond-cost confirmation popup whose Yes action sends it. The server's draw reply reaches
 * OnLuckyChouAction, which starts a coroutine to spin a highlight around the board or reveal up to
 * ten prizes, and then requests fresh state. Both draw buttons and the result panel share the
 * luckyChouData and IsShowResult fields, which block draws until data arrives and while a result
 * is animating.
 */
using BDFramework.DataListener;
using BDFramework.ResourceMgr;
using BDFramework.UFlux;
using BDFramework.UI;
using cfg.common;
using MeldaVex.UI;
using ETModel;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace ETHotfix
{
    [UIAttribute((int)WinEnum.Win_LuckyChou, "Windows/UFlux/LuckyChou/Window_LuckyChou")]
    public class Window_LuckyChou : AWindow
    {
        [TransformPath("BtnClose")]
        private Button BtnClose;

        [TransformPath("List")]
        private Transform ItemList;

        [TransformPath("Result")]
        private Transform ResultTrans;

        [TransformPath("FreeCount")]
        Text FreeCountText;

        [TransformPath("LuckyText")]
        Text LuckyValueText;

        [TransformPath("BtnChou1")]
        Button BtnChou1;

        [TransformPath("BtnHelp")]
        Button BtnHelp;

        [TransformPath("BtnChou10")]
        Button BtnChou10;

        /// <summary>
        /// Latest draw state from the server. It stays null until the first OnGetLuckyChouData
        /// reply, so both draw buttons do nothing before then. Its null check also decides whether
        /// the prize board still needs filling.
        /// </summary>
        Actor_GetLuckyChouData luckyChouData;

        /// <summary>
        /// True while OnLuckyChouActionAnimation is running. Both draw buttons and the result
        /// background check it, so a new draw cannot start and the result cannot be closed
        /// mid-animation.
        /// </summary>
        bool IsShowResult = false;
        public Window_LuckyChou(string path) : base(path)
        {

        }
        public override void Init()
        {
            base.Init();
            // Opens the top-layer popup and then sends it a CustomMessage carrying the rules text
            // shown to the player.
            BtnHelp.onClick.AddListener(() =>
            {
                UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);

                var msgTip = new UIMessageData(WinMsg.CustomMessage, 
                   $"【活动规则】<color=yellow>\n" +
                   $"1.每日单笔充值大于等于50元增加1次抽奖机会，零点重置；" +
                   $" </color>\n" +
                   $"2.每次抽奖增加1点幸运值，幸运值满500必得本期大奖“黑金暴君”永久皮肤；\n" +
                   $"3.每次抽取到大奖后，幸运值清零，已拥有战机，在抽到自动折算成金币\n" +
                   $"4.点击皮肤可查看皮肤效果");

                UIManager.Inst.SendMessage(WinEnum.Win_Popout, msgTip);
            });


            // After closing, at most one queued window is taken from NoviceComponent's
            // FirPoputUpQueue and shown on the center layer, so each close shows the next queued
            // window, if any.
            BtnClose.onClick.AddListener(() =>
            {
                SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
                Close();
                //弹出首冲窗口
                if (NoviceComponent.Instance.FirPoputUpQueue.Count > 0)
                {
                    var winEnum = NoviceComponent.Instance.FirPoputUpQueue.Dequeue();
                    UIManager.Inst.ShowWindow(winEnum, true, UILayer.Center);
                }
            });

            // Server replies for the draw state and for a draw action arrive through these two
            // listeners. Registering them here in Init means the request sent by Open already has
            // a handler.
            DataListenerTools.AddListener<Actor_GetLuckyChouData>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.LuckyChouData, OnGetLuckyChouData);

            DataListenerTools.AddListener<Actor_LuckyChouAction>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.LuckyChouAction, OnLuckyChouAction);

            BtnChou1.onClick.AddListener(() =>
            {
                SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
                // No state has arrived yet, so there is no free count or price to decide with; the
                // click is ignored.
                if (luckyChouData == null)
                {
                    return;
                }

                if (IsShowResult)
                {
                    return;
                }

                // Any free draw lets a single draw go straight to the server with no confirmation.
                if (luckyChouData.FreeCount > 0)
                {
                    //免费一抽
                    SessionComponent.Instance.Session.Send(
                        new Actor_LuckyChouAction()
                        {
                            Count = 1,
                        });
                    return;
                }
                else
                {
                    // Without free draws, a confirmation popup shows OneLuckyCost. The request is
                    // only sent from YesAction, which also closes the popup. The balance is not
                    // checked here; a refusal arriving with a nonzero Error is shown by
                    // OnLuckyChouAction.
                    var data = new CustomQuestionMsg();
                    data.Info = "是否消费<color=#C92E14>" + luckyChouData.OneLuckyCost.ToString() + "钻石</color>进行一次抽奖吗？";
                    data.YesAction = () =>
                    {
                        //花钻石一抽
                        SessionComponent.Instance.Session.Send(
                        new Actor_LuckyChouAction()
                        {
                            Count = 1,
                        });

                        UIManager.Inst.CloseWindow(WinEnum.Win_Popout, true);
                    };
                    UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
                    var msg = new UIMessageData(WinMsg.CustomQuestionMsg, data);
                    UIManager.Inst.SendMessage(WinEnum.Win_Popout, msg);
                }
            });

            // Same flow as the single draw, but it needs at least ten free draws. With one to nine
            // free draws, the ten-draw still goes through the paid confirmation using
            // TenLuckyCost.
            BtnChou10.onClick.AddListener(() =>
            {
                SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
                if (luckyChouData == null)
                {
                    return;
                }
                if (IsShowResult)
                {
                    return;
                }


                if (luckyChouData.FreeCount >= 10)
                {
                    //免费十连
                    SessionComponent.Instance.Session.Send(
                        new Actor_LuckyChouAction()
                        {
                            Count = 10,
                        });
                    return;
                }
                else
                {
                    var data = new CustomQuestionMsg();
                    data.Info = "是否消费<color=#C92E14>" + luckyChouData.TenLuckyCost.ToString() + "钻石</color>进行十连抽奖吗？";
                    data.YesAction = () =>
                    {
                        //花钻石十连
                        SessionComponent.Instance.Session.Send(
                        new Actor_LuckyChouAction()
                        {
                            Count = 10,
                        });

                        UIManager.Inst.CloseWindow(WinEnum.Win_Popout, true);
                    };
                    UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
                    var msg = new UIMessageData(WinMsg.CustomQuestionMsg, data);
                    UIManager.Inst.SendMessage(WinEnum.Win_Popout, msg);

                }

            });

            // Tapping the result panel's background hides it only once the reveal animation has
            // finished.
            ResultTrans.Find("Background").GetComponent<Button>().onClick.AddListener(() =>
            {
                if (!IsShowResult)
                {
                    ResultTrans.gameObject.SetActive(false);
                }
            });


        }

        /// <summary>
        /// Handles the server's answer to a draw request. A nonzero Error shows the server's
        /// Message as a floating tip and skips both the animation and the refresh.
        /// </summary>
        void OnLuckyChouAction(Actor_LuckyChouAction obj)
        {
            if (obj.Error != 0)
            {
                FlyingComponent.Instance.ShowTips(obj.Message);
                return;
            }



            // The state query is sent without waiting for the coroutine. The free count, luck
            // value and prices can therefore update while the spin or reveal is still running.
            IEnumeratorTool.StartCoroutine(OnLuckyChouActionAnimation(obj));

            //发送查询
            SessionComponent.Instance.Session.Send(new Actor_GetLuckyChouData());
        }

        /// <summary>
        /// Plays the draw result. A single draw with exactly one item spins a highlight around the
        /// board and then shows the one-item result. A ten-draw reveals the returned items one by
        /// one. Any other Count and item combination shows nothing, and the flag is cleared
        /// straight away.
        /// </summary>
        IEnumerator OnLuckyChouActionAnimation(Actor_LuckyChouAction obj)
        {
            IsShowResult = true;

            if (obj.Count == 1 && obj.Items.Count == 1)
            {
                //转动
                {
                    // The highlight starts on slot "1" and moves one slot per step. Slot names run
                    // 1 to 12 and wrap back to 1.
                    int index = 1;
                    ItemList.Find(index.ToString() + "/Select").gameObject.SetActive(true);

                    // Running 47 + Index steps makes four full laps and stops on slot Index. For
                    // example, Index 5 gives 52 steps, 52 mod 12 = 4, and slot 1 + 4 = 5. Index 1
                    // gives 48 steps and lands back on slot 1.
                    for (int i = 0; i < 48 + obj.Index - 1; i++)
                    {
                        SoundComponent.Instance.PlayClip("Prefabs/Audio/bet", 0.3f);
                        // Each step waits 0.002 * i seconds, so the spin slows down as it goes.
                        // For Index 1, the 48 steps take 0.001 * 48 * 47 = about 2.26 seconds in
                        // total.
                        yield return new WaitForSeconds(0.002f * i);
                        ItemList.Find(index.ToString() + "/Select").gameObject.SetActive(false);
                        index++;
                        if (index == 13)
                        {
                            index = 1;
                        }
                        ItemList.Find(index.ToString() + "/Select").gameObject.SetActive(true);
                    }
                }

                // Only the single-result group is shown, and its one slot is filled from the only
                // returned item.
                ResultTrans.transform.Find("1").gameObject.SetActive(true);
                ResultTrans.transform.Find("10").gameObject.SetActive(false);
                SetItemShow(ResultTrans.transform.Find("1/Item"), obj.Items[0]);
                ResultTrans.gameObject.SetActive(true);
                SoundComponent.Instance.PlayClip("Prefabs/Audio/victory", 0.6f);
            }
            else if (obj.Count == 10)
            {

                IsShowResult = true;

                ResultTrans.transform.Find("10").gameObject.SetActive(true);
                ResultTrans.transform.Find("1").gameObject.SetActive(false);

                // All ten result slots are hidden first, so slots filled by an earlier ten-draw do
                // not show before their turn.
                for (int i = 1; i <= 10; i++)
                {
                    ResultTrans.transform.Find($"10/Item ({i})").gameObject.SetActive(false);
                }

                ResultTrans.gameObject.SetActive(true);
                // Each returned item fills the next slot "Item (n)", starting at 1, and appears
                // with a victory sound 0.3 seconds after the previous one.
                for (int i = 0; i < obj.Items.Count; i++)
                {
                    var item = obj.Items[i];
                    SetItemShow(ResultTrans.transform.Find($"10/Item ({i + 1})"), item);
                    ResultTrans.transform.Find($"10/Item ({i + 1})").gameObject.SetActive(true);
                    SoundComponent.Instance.PlayClip("Prefabs/Audio/victory", 0.6f);
                    yield return new WaitForSeconds(0.3f);
                }

            }
            // Clearing the flag re-enables the draw buttons and lets the background tap close the
            // result.
            IsShowResult = false;
        }

        /// <summary>
        /// 设置道具显示
        /// </summary>
        void SetItemShow(Transform transform, ItemInfo item)
        {
            // The item id picks how the result slot is drawn. Unknown ids hit default and leave
            // the slot as it was.
            switch (item.ItemId)
            {
                //金币
                case (int)ItemType.Gold:
                    {
                        transform.Find("ItemImage").gameObject.SetActive(true);
                        transform.Find("Plane1002").gameObject.SetActive(false);
                        transform.Find("Plane1003").gameObject.SetActive(false);
                        // Amounts are shown in units of ten thousand, so Num 25000 becomes "2.5万".
                        transform.Find("Image/Text").GetComponent<Text>().text = (item.Num / 10000f).ToString() + "万";
                        // The icon comes from a prefab loaded asynchronously, and its
                        // SpriteRenderer's sprite is copied into the Image. If the load returns
                        // null, the slot keeps its current sprite.
                        BResources.AsyncLoad<GameObject>("Prefabs/Items/j2", (sp) =>
                        {
                            if (sp != null)
                            {
                                transform.Find("ItemImage").GetComponent<Image>().sprite = sp.GetComponent<SpriteRenderer>().sprite;
                                transform.Find("ItemImage").GetComponent<Image>().SetNativeSize();
                            }
                        });
                        transform.Find("Name").GetComponent<Text>().text = "金币";
                        break;
                    }

                //红钻
                case (int)ItemType.Diamond:
                    {
                        transform.Find("ItemImage").gameObject.SetActive(true);
                        transform.Find("Plane1002").gameObject.SetActive(false);
                        transform.Find("Plane1003").gameObject.SetActive(false);
                        transform.Find("Image/Text").GetComponent<Text>().text = (item.Num / 10000f).ToString() + "万";
                        BResources.AsyncLoad<GameObject>("Prefabs/Items/z2", (sp) =>
                        {
                            if (sp != null)
                            {
                                transform.Find("ItemImage").GetComponent<Image>().sprite = sp.GetComponent<SpriteRenderer>().sprite;
                                transform.Find("ItemImage").GetComponent<Image>().SetNativeSize();
                            }
                        });
                        transform.Find("Name").GetComponent<Text>().text = "红钻";
                        break;
                    }

                //道具
                case ItemIdType.FrenzyCard:
                case ItemIdType.FreezeCard:
                case 103:
                    {
                        transform.Find("ItemImage").gameObject.SetActive(true);
                        transform.Find("Plane1002").gameObject.SetActive(false);
                        transform.Find("Plane1003").gameObject.SetActive(false);
                        transform.Find("Image/Text").GetComponent<Text>().text = item.Num.ToString() + "张";
                        // The prefab name for a card is its numeric item id. Its display name
                        // comes from BagComponent.
                        BResources.AsyncLoad<GameObject>("Prefabs/Items/" + item.ItemId.ToString(), (sp) =>
                        {
                            if (sp != null)
                            {
                                transform.Find("ItemImage").GetComponent<Image>().sprite = sp.GetComponent<SpriteRenderer>().sprite;
                                transform.Find("ItemImage").GetComponent<Image>().SetNativeSize();
                            }
                        });
                        transform.Find("Name").GetComponent<Text>().text = BagComponent.Instance.GetItemName((int)item.ItemId);
                        break;
                    }

                //皮肤
                case 1002:
                case 1003:
                    {
                        // Skins use a model plane instead of the icon. Both planes are hidden and
                        // the one named after the item id is shown. A Num of 3650 or more is
                        // treated as permanent; smaller values are shown as days.
                        transform.Find("ItemImage").gameObject.SetActive(false);
                        transform.Find("Plane1002").gameObject.SetActive(false);
                        transform.Find("Plane1003").gameObject.SetActive(false);
                        transform.Find("Plane" + item.ItemId.ToString()).gameObject.SetActive(true);
                        transform.Find("Image/Text").GetComponent<Text>().text = item.Num >= 3650 ? "永久" : $"{item.Num}天";
                        transform.Find("Name").GetComponent<Text>().text = item.ItemId == 1002 ? "【凤翼云霄】" : "【黑金暴君】";

                        break;
                    }

                default:
                    break;
            }
        }

        /// <summary>
        /// Writes the draw state into the counters and buttons, fills the prize board on the first
        /// reply only, and then keeps the reply as luckyChouData.
        /// </summary>
        void OnGetLuckyChouData(Actor_GetLuckyChouData obj)
        {
            FreeCountText.text = obj.FreeCount.ToString();
            LuckyValueText.text = obj.LuckyValue.ToString();

            // With free draws, the single button shows its Free badge and the free count. The ten
            // button turns free only at ten or more, showing the count divided by ten. Otherwise
            // it shows TenLuckyCost in units of ten thousand, so 50000 becomes "x5万".
            if (obj.FreeCount > 0)
            {
                BtnChou1.transform.Find("Icon").gameObject.SetActive(false);
                BtnChou1.transform.Find("Free").gameObject.SetActive(true);
                BtnChou1.transform.Find("Text").GetComponent<Text>().text = "x" + obj.FreeCount.ToString();
                if (obj.FreeCount >= 10)
                {
                    BtnChou10.transform.Find("Icon").gameObject.SetActive(false);
                    BtnChou10.transform.Find("Free").gameObject.SetActive(true);
                    BtnChou10.transform.Find("Text").GetComponent<Text>().text = "x" + (obj.FreeCount / 10).ToString();
                }
                else
                {
                    BtnChou10.transform.Find("Icon").gameObject.SetActive(true);
                    BtnChou10.transform.Find("Free").gameObject.SetActive(false);
                    BtnChou10.transform.Find("Text").GetComponent<Text>().text = "x" + (obj.TenLuckyCost / 10000f).ToString() + "万";
                }
            }
            else
            {
                BtnChou1.transform.Find("Icon").gameObject.SetActive(true);
                BtnChou1.transform.Find("Free").gameObject.SetActive(false);
                BtnChou1.transform.Find("Text").GetComponent<Text>().text = "x" + (obj.OneLuckyCost / 10000f).ToString() + "万";
                BtnChou10.transform.Find("Icon").gameObject.SetActive(true);
                BtnChou10.transform.Find("Free").gameObject.SetActive(false);
                BtnChou10.transform.Find("Text").GetComponent<Text>().text = "x" + (obj.TenLuckyCost / 10000f).ToString() + "万";
            }

            // The board is filled only while no earlier reply has been stored. Refreshes after
            // each draw therefore leave the slot contents as the first reply set them.
            if (luckyChouData == null)
            {
                //物品显示
                int _index = 1;
                // Slots are named "1", "2" and so on in LuckyItems order. _index advances for
                // every entry, including unknown ids, so each item stays in its own position.
                foreach (var item in obj.LuckyItems)
                {
                    ItemList.Find(_index.ToString() + "/Select").gameObject.SetActive(false);
                    switch (item.ItemId)
                    {
                        //金币
                        case (int)ItemType.Gold:
                            {
                                ItemList.Find(_index.ToString() + "/Icon").gameObject.SetActive(true);
                                ItemList.Find(_index.ToString() + "/Plane1002").gameObject.SetActive(false);
                                ItemList.Find(_index.ToString() + "/Plane1003").gameObject.SetActive(false);
                                ItemList.Find(_index.ToString() + "/Text").GetComponent<Text>().text = (item.Num / 10000f).ToString() + "万";
                                // Copying _index into a local gives each async load callback its
                                // own slot number. The callback runs after the loop may have moved
                                // _index on.
                                int index = _index;
                                BResources.AsyncLoad<GameObject>("Prefabs/Items/j2", (sp) =>
                                {
                                    if (sp != null)
                                    {
                                        ItemList.Find(index.ToString() + "/Icon").GetComponent<Image>().sprite = sp.GetComponent<SpriteRenderer>().sprite;
                                        ItemList.Find(index.ToString() + "/Icon").GetComponent<Image>().SetNativeSize();
                                    }
                                });
                                break;
                            }

                        //红钻
                        case (int)ItemType.Diamond:
                            {
                                ItemList.Find(_index.ToString() + "/Icon").gameObject.SetActive(true);
                                ItemList.Find(_index.ToString() + "/Plane1002").gameObject.SetActive(false);
                                ItemList.Find(_index.ToString() + "/Plane1003").gameObject.SetActive(false);
                                ItemList.Find(_index.ToString() + "/Text").GetComponent<Text>().text = (item.Num / 10000f).ToString() + "万";
                                int index = _index;
                                BResources.AsyncLoad<GameObject>("Prefabs/Items/z2", (sp) =>
                                {
                                    if (sp != null)
                                    {
                                        ItemList.Find(index.ToString() + "/Icon").GetComponent<Image>().sprite = sp.GetComponent<SpriteRenderer>().sprite;
                                        ItemList.Find(index.ToString() + "/Icon").GetComponent<Image>().SetNativeSize();
                                    }
                                });
                                break;
                            }

                        //道具
                        case ItemIdType.FrenzyCard:
                        case ItemIdType.FreezeCard:
                        case 103:
                            {
                                ItemList.Find(_index.ToString() + "/Icon").gameObject.SetActive(true);
                                ItemList.Find(_index.ToString() + "/Plane1002").gameObject.SetActive(false);
                                ItemList.Find(_index.ToString() + "/Plane1003").gameObject.SetActive(false);
                                // Cards show only their count on the board, without the unit
                                // suffix used in the result panel.
                                ItemList.Find(_index.ToString() + "/Text").GetComponent<Text>().text = (item.Num).ToString() ?? "";
                                int index = _index;
                                BResources.AsyncLoad<GameObject>("Prefabs/Items/" + item.ItemId.ToString(), (sp) =>
                                {
                                    if (sp != null)
                                    {
                                        ItemList.Find(index.ToString() + "/Icon").GetComponent<Image>().sprite = sp.GetComponent<SpriteRenderer>().sprite;
                                        ItemList.Find(index.ToString() + "/Icon").GetComponent<Image>().SetNativeSize();
                                    }
                                });
                                break;
                            }

                        //皮肤
                        case 1002:
                        case 1003:
                            {
                                ItemList.Find(_index.ToString() + "/Icon").gameObject.SetActive(false);
                                ItemList.Find(_index.ToString() + "/Plane1002").gameObject.SetActive(false);
                                ItemList.Find(_index.ToString() + "/Plane1003").gameObject.SetActive(false);
                                ItemList.Find(_index.ToString() + "/Plane" + item.ItemId.ToString()).gameObject.SetActive(true);
                                if (item.Num >= 3650)
                                {
                                    ItemList.Find(_index.ToString() + "/Text").GetComponent<Text>().text = "永久";
                                }
                                else
                                {
                                    ItemList.Find(_index.ToString() + "/Text").GetComponent<Text>().text = item.Num.ToString() + "天";
                                }

                                // The skin id is captured so the slot's button can pick the
                                // matching description popup.
                                long skinid = item.ItemId;
                                // Clearing the listeners first stops a second fill of the same
                                // slot from stacking extra click handlers.
                                ItemList.Find(_index.ToString() + "/Button").GetComponent<Button>().onClick.RemoveAllListeners();
                                ItemList.Find(_index.ToString() + "/Button").GetComponent<Button>().onClick.AddListener(() =>
                                {

                                    SoundComponent.Instance.PlayClip("Prefabs/Audio/click", 0.6f);
                                    UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);


                                    if (skinid == 1002)
                                    {
                                        var msgTip = new UIMessageData(WinMsg.CustomMessage, $"<color=orange>【战机皮肤：凤翼云霄】</color>\n<color=red>技能：凤舞九天</color>\n<color=orange>每次击败敌机将额外获得最多</color><color=yellow>2%</color><color=orange>的金币</color>");
                                        UIManager.Inst.SendMessage(WinEnum.Win_Popout, msgTip);
                                    }
                                    else if (skinid == 1003)
                                    {
                                        var msgTip = new UIMessageData(WinMsg.CustomMessage, $"<color=orange>【战机皮肤：黑金暴君】</color>\n<color=red>技能：死灵射线</color>\n<color=orange>每次击败敌机将额外获得最多</color><color=yellow>5%</color><color=orange>的金币</color>");
                                        UIManager.Inst.SendMessage(WinEnum.Win_Popout, msgTip);
                                    }
                                });
                                break;
                            }

                        default:
                            break;
                    }
                    // The highlight is cleared again after setup, so no slot looks selected until
                    // a spin starts.
                    ItemList.Find(_index.ToString() + "/Select").gameObject.SetActive(false);
                    _index++;
                }
            }

            // Stored last, so the null check above still sees the state from before this reply.
            this.luckyChouData = obj;
        }

        /// <summary>
        /// Each time the window opens, the result panel is hidden and the current draw state is
        /// requested. The reply arrives through OnGetLuckyChouData.
        /// </summary>
        public override void Open()
        {
            base.Open();
            ResultTrans.gameObject.SetActive(false);
            SessionComponent.Instance.Session.Send(new Actor_GetLuckyChouData());

        }
    }
}
