/*
 * Runs a poker-style card game window against a server, with gold or red-diamond bets and a chosen
 * number of hands. Open resets all round state and asks the server for game data.
 * OnRichGameDataGet wires the bet buttons. Start sends a start request, and the shuffle coroutine
 * keeps looping until the start response lands in mRichGameStart. After that the self hand flips
 * face up, and clicking a card sends a lock request. Change sends a re-deal request and then
 * claims the reward automatically, while Reward claims it directly. The reward response plays the
 * reveal and sets IsEnd, which unblocks bet changes, hand-count changes and closing.
 */
using System.Collections;
using System.Collections.Generic;
using BDFramework;
using BDFramework.DataListener;
using BDFramework.Module.EventModule;
using BDFramework.Mgr;
using BDFramework.ResourceMgr;
using BDFramework.UFlux;
using BDFramework.UI;
using DG.Tweening;
using ETHotfix;
using Google.Protobuf.Collections;
using HotUpdate.Scripts.Tool;
using ccc;
using cfg.common;
using MeldaVex.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Debug = BDFramework.Debug;
using Random = UnityEngine.Random;

namespace MeldaVex.UI
{
    [UI((int)WinEnum.Win_RichGame, "Windows/UFlux/RichGame/Window_RichGame")]
    public class Window_RichGame : AWindow
    {
        /// <summary>
        /// 卡牌客户端数据表，每个卡牌对比，最终的结果，用这里的数据比对
        /// 客户端的公共数据表，每个转换数据都和数组服务器返回的数组对比
        /// </summary>
        public class CardClientData
        {
            /// <summary>
            /// 对应手牌的Transform
            /// </summary>
            public Transform CardTransform;
            /// <summary>
            /// 数组结果，不传CardList请置为-1
            /// </summary>
            public int Result;

            /// <summary>
            /// 当前手牌卡牌，值为hash值
            /// </summary>
            public List<int> CardList;
        }
        /// <summary>
        /// Counts how many cards of the self hand share each rank, keyed by card % 100.
        /// ShowHandCard rebuilds it each round. For example, cards 105 and 305 both map to key 5
        /// with count 2, so both get their Tips marker shown.
        /// </summary>
        public Dictionary<int, int> CardCountDic { get; private set; }

        /// <summary>
        /// The TransformPath attribute gives each field's child path under the window root.
        /// </summary>
        [TransformPath("CloseBtn")]
        private Button closeBtn;
        [TransformPath("HelpInfoBtn")]
        private Button HelpInfoBtn;
        [TransformPath("HelpInfo/CloseBtn")]
        private Button HelpInfoCloseBtn;
        [TransformPath("HelpInfo")]
        private Transform HelpInfoPanel;
        [TransformPath("SelectPanel/Gold")]
        private Transform GoldBetButtonTrans;
        [TransformPath("SelectPanel/RedDiamond")]
        private Transform RedDiamondBetButtonTrans;
        [TransformPath("SelectPanel/Info")]
        private Transform ShowInfoTrans;
        /// <summary>
        /// Holds five card slots named 1 to 5, each with Show and UnShow children, where Show holds
        /// Lock, Tips, BigHua, SmallHua and Value. It also holds a CardType image and the
        /// HorizontalLayoutGroup that the shuffle animates.
        /// </summary>
        [TransformPath("ActionPanel/SelfCardPanel")]
        private Transform SelfCardPanelTrans;
        /// <summary>
        /// Has children named 1, 10 and 50, one per hand count. Each has groups named "Hand (i)"
        /// with slots 1 to 5 and a Bg/CardType result image.
        /// </summary>
        [TransformPath("OtherHand")]
        private Transform OtherHandTrans;

        [TransformPath("ActionPanel/StartBtn")]
        private Button StartGameButton;
        [TransformPath("ActionPanel/ChangeBtn")]
        private Button ChangeCardButton;
        [TransformPath("ActionPanel/GetRewardBtn")]
        private Button GetRewardButton;
        [TransformPath("ActionPanel/FinalRewardBtn")]
        private Button FinalRewardButton;
        [TransformPath("Down/AddBtn")]
        private Button AddHandButton;
        [TransformPath("Down/ZhuShu")]
        private Text HandText;
        [TransformPath("Down/ReduceBtn")]
        private Button ReduceHandButton;
        /// <summary>
        /// 金币数量
        /// </summary>
        [TransformPath("Down/Gold/Num")]
        private Text txtGoldCoin;
        /// <summary>
        /// 红钻数量
        /// </summary>
        [TransformPath("Down/RedDiamond/Num")]
        private Text txtRedDiamond;
        /// <summary>
        /// Status line written with rich-text color tags, updated at each stage of a round.
        /// </summary>
        [TransformPath("ActionPanel/SelfCardPanel/Tips")]
        private Text TipsRichGame;

        /// <summary>
        /// 手数，也就是开牌的数量
        /// </summary>
        private int mHandCount = 1;
        /// <summary>
        /// 当前手牌卡牌
        /// </summary>
        private readonly Dictionary<int, Transform> SelfHandCardTransDic = new Dictionary<int, Transform>();

        /// <summary>
        /// 锁定的卡牌列表
        /// </summary>
        private readonly List<int> lockCards = new List<int>();

        /// <summary>
        /// 当前游戏数据
        /// </summary>
        private Actor_RichGameDataGet mRichGameData;
        /// <summary>
        /// 当前下注数量
        /// </summary>
        private int mBetNum;
        /// <summary>
        /// 当前下注类型，1.金币 2.红钻
        /// </summary>
        private int mBetType = 1;

        /// <summary>
        /// 当前系数table下标 
        /// </summary>
        private int mHandIndex = 0;

        //当前服务器返回的游戏相关数据
        private Actor_RichGameStart mRichGameStart;
        /// <summary>
        /// Stays null until a re-deal response succeeds. While it is set, the reward reveal and the
        /// Reward button treat its cards as current instead of the start response's cards.
        /// </summary>
        private Actor_RichGameReGetCard mRichGameReGetCard;

        /// <summary>
        /// 是否可以初始化数据，有时在等待服务器数据时，会卡住，这里是防止玩家点击.
        /// </summary>
        private bool IsInit = true;
        /// <summary>
        /// 游戏是否结束
        /// </summary>
        private bool IsEnd = true;

        /// <summary>
        /// Scrolling notice strip, kept hidden while no notice is playing.
        /// </summary>
        [TransformPath("GlobalMessage")]
        private Transform GlobalMsgTrans;

        /// <summary>
        /// Template Text that is cloned for each scrolled notice and is never moved itself.
        /// </summary>
        private Transform GlobalMessageText;

        /// <summary>
        /// Holds notices that arrive while another is still scrolling; each completed scroll
        /// dequeues the next one.
        /// </summary>
        private Queue<string> GlobalMessageQueue;

        /// <summary>
        /// True from the start of a scroll until its tween completes; it decides between showing a
        /// notice now and queueing it.
        /// </summary>
        private bool IsInShow = false;

        /// <summary>
        /// Holds only the self hand's entry in this code. It is filled by ShowHandCard or replaced
        /// by OnRichGameReGetCard, and read by the reveal to place the result image and add its
        /// multiplier.
        /// </summary>
        private readonly List<CardClientData> cardClientTransDatas = new List<CardClientData>();

        public Window_RichGame(string path) : base(path)
        {
        }

        public Window_RichGame(Transform transform) : base(transform)
        {
        }

        /// <summary>
        /// Registers every fixed button handler and server listener once. The bet buttons depend on
        /// server bet lists, so they are wired later in SetBetsInfo on each data response.
        /// </summary>
        public override void Init()
        {
            base.Init();
            HelpInfoBtn.onClick.AddListener(() =>
            {
                HelpInfoPanel.gameObject.SetActive(true);
            });
            HelpInfoCloseBtn.onClick.AddListener(()=>
            {
                HelpInfoPanel.gameObject.SetActive(false);
            });

            // While a round is running (IsEnd false), closing is routed through a top-layer popout
            // carrying the CloseRichGame message instead of closing directly.
            closeBtn.onClick.AddListener(() =>
            {
                if (!IsEnd)
                {
                    ManagerBase<UIManager, UIAttribute>.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
                    ManagerBase<UIManager, UIAttribute>.Inst.SendMessage(WinEnum.Win_Popout, new UIMessageData(WinMsg.CloseRichGame, "1"));
                }
                else
                {
                    Close();
                }
            });
            

            // Blocked mid-round. It steps mHandIndex up through the server's HandCounts list and
            // needs mRichGameData to have arrived first. For example, with HandCounts [1,10,50] at
            // index 0, it moves to index 1, so mHandCount is 10 and a bet of 2000 costs 20000,
            // shown as "2万".
            AddHandButton.onClick.AddListener(() =>
            {
                if (!IsEnd)
                {
                    FlyingComponent.Instance.ShowTips("请先完成当前游戏再切换哦");
                }
                else
                {
                    if (mHandIndex < mRichGameData.HandCounts.Count - 1)
                    {
                        mHandIndex++;
                        mHandCount = mRichGameData.HandCounts[mHandIndex];
                        int totalCost = mBetNum * mHandCount;
                        ShowInfoTrans.transform.Find("Count/Value")
                            .GetComponent<Text>().text =
                            mHandCount.ToString() + " 手";
                        // Totals of 10000 or more are integer-divided, so 15000 shows "1万" and
                        // drops the remainder.
                        ShowInfoTrans.transform.Find("TotalCost/Value")
                            .GetComponent<Text>().text = (totalCost < 10000 ? totalCost.ToString() : (totalCost / 10000).ToString()+"万").ToString();
                        HandText.text = mHandCount.ToString() + " 手";
                        
                        // HandCounts values must match the child names 1, 10 or 50, since Find on
                        // any other name returns null and the following SetActive throws.
                        OtherHandTrans.transform.Find(1.ToString()).gameObject.SetActive(false);
                        OtherHandTrans.transform.Find(10.ToString()).gameObject.SetActive(false);
                        OtherHandTrans.transform.Find(50.ToString()).gameObject.SetActive(false);
                        OtherHandTrans.transform.Find(mHandCount.ToString()).gameObject.SetActive(true);
                        // Resets both boards and the lock and result state. IsInit is set so the
                        // next Start click sends a request at once instead of only clearing.
                        InitOtherHandCard();
                        InitHandCard();
                        IsInit = true;
                        cardClientTransDatas.Clear();
                        lockCards.Clear();
                    }
                }
            });
            // Mirror of the add handler: it steps mHandIndex down, stops at index 0, and refreshes
            // cost, labels and the visible hand group the same way.
            ReduceHandButton.onClick.AddListener(() =>
            {
                if (!IsEnd)
                {
                    FlyingComponent.Instance.ShowTips("请先完成当前游戏再切换哦");
                }
                else
                {
                    if (mHandIndex > 0)
                    {
                        mHandIndex--;
                        mHandCount = mRichGameData.HandCounts[mHandIndex];
                        int totalCost = mBetNum * mHandCount;
                        ShowInfoTrans.transform.Find("Count/Value")
                            .GetComponent<Text>().text =
                            mHandCount.ToString() + " 手";
                        ShowInfoTrans.transform.Find("TotalCost/Value")
                            .GetComponent<Text>().text = (totalCost < 10000 ? totalCost.ToString() : (totalCost / 10000).ToString()+"万").ToString();
                        HandText.text = mHandCount.ToString() + " 手";
                        
                        OtherHandTrans.transform.Find(1.ToString()).gameObject.SetActive(false);
                        OtherHandTrans.transform.Find(10.ToString()).gameObject.SetActive(false);
                        OtherHandTrans.transform.Find(50.ToString()).gameObject.SetActive(false);
                        OtherHandTrans.transform.Find(mHandCount.ToString()).gameObject.SetActive(true);
                        InitOtherHandCard();
                        InitHandCard();
                        IsInit = true;
                        cardClientTransDatas.Clear();
                        lockCards.Clear();
                    }
                }
            });

            // Works in two stages. After a finished round, IsInit is false and the cards are still
            // face up, so the first click only resets the board and returns. The next click checks
            // funds and sends the start request.
            StartGameButton.onClick.AddListener(() =>
            {
                if (!IsInit)
                {
                    IsInit = true;
                    cardClientTransDatas.Clear();
                    lockCards.Clear();
                    InitHandCard();
                    InitOtherHandCard();
                    return;
                }

                // Only gold bets are checked against the balance before sending. A shortfall also
                // opens the discount store.
                if (mBetType == 1 && UserComponent.Instance.User.Gold < mBetNum * mHandCount)
                {
                    FlyingComponent.Instance.ShowTips("金币不足哦！");
                    ManagerBase<UIManager, UIAttribute>.Inst.ShowWindow(WinEnum.Win_DiscountStore, true, UILayer.Center);
                    return;
                }

                cardClientTransDatas.Clear();
                lockCards.Clear();

                // Both responses are cleared so the shuffle coroutine's null check waits for this
                // round's start response instead of reusing the last one.
                mRichGameStart = null;
                mRichGameReGetCard = null;
                // Hidden until the start response, so a second click cannot send a second start
                // request.
                StartGameButton.gameObject.SetActive(false);
                // Must be emptied because ShowHandCard uses Add for each dealt card, which throws
                // on a key left from the last round.
                SelfHandCardTransDic.Clear();
                
                SessionComponent.Instance.Session.Send(new Actor_RichGameStart
                {
                    SelectCoinType = mBetType,
                    SelectCoinNum = mBetNum,
                    SelectHandNum = mHandCount
                });
            });

            ChangeCardButton.onClick.AddListener(() =>
            {
                // Carries no cards. The locks this round relies on were already sent one by one
                // through the lock request.
                SessionComponent.Instance.Session.Send(new Actor_RichGameReGetCard());
            });

            // Hides both actions so neither can be sent twice while the reward request is pending.
            // If they are not restored on error, no further action is possible until the next
            // round.
            GetRewardButton.onClick.AddListener(() =>
            {
                ChangeCardButton.gameObject.SetActive(false);
                GetRewardButton.gameObject.SetActive(false);
                // Without a re-deal, locked cards were flipped face up on the other hands by
                // OnRichGameLockCard. Resetting those hands and clearing the locks lets the reveal
                // place all five cards of each other hand into face-down slots.
                if (mRichGameReGetCard == null)
                {
                    InitOtherHandCard();
                    lockCards.Clear();
                }
                SessionComponent.Instance.Session.Send(new Actor_RichGameGetReward());
            });
            // Each server reply is routed to its handler by message id. The handlers drive the
            // round's state changes.
            DataListenerTools.AddListener<Actor_RichGameDataGet>(DataListenerComponent.Instance.ProtoDataListenerServer,
                Msg.RichGameDataGet, OnRichGameDataGet);
            DataListenerTools.AddListener<Actor_RichGameStart>(DataListenerComponent.Instance.ProtoDataListenerServer,
                Msg.RichGameStart, OnRichGameStart);
            DataListenerTools.AddListener<Actor_RichGameLockCard>(DataListenerComponent.Instance.ProtoDataListenerServer,
                Msg.RichGameLockCard, OnRichGameLockCard);
            DataListenerTools.AddListener<Actor_RichGameReGetCard>(DataListenerComponent.Instance.ProtoDataListenerServer,
                Msg.RichGameReGetCard, OnRichGameReGetCard);
            DataListenerTools.AddListener<Actor_RichGameGetReward>(DataListenerComponent.Instance.ProtoDataListenerServer,
                Msg.RichGameGetReward, OnRichGameGetReward);

            //用户数据监听
            DataListenerTools.AddListener(DataListenerServer.GetService("UpdateGold"), Msg.UpdateGold, (o) =>
            {
                // Formats the new total with 万 for ten thousands and 亿 for hundred millions. For
                // example, 123456 gives 12.3456 and shows "12.35万", while 250000000 shows "2.50亿".
                var p = o as Actor_UpdateUserGold;
                txtGoldCoin.text = p.AllGold < 10000 ? p.AllGold.ToString() :
                    p.AllGold < 100000000 ? (p.AllGold / 10000f).ToString("#0.00") + "万" :
                    (p.AllGold / 100000000f).ToString("#0.00") + "亿";
            });
            DataListenerTools.AddListener(DataListenerServer.GetService("UpdateRedDiamond"), Msg.UpdateRedDiamond, (o) =>
            {
                // Same formatting as gold, applied to the red-diamond total.
                var p = o as Actor_UpdateUserRedDiamond;
                txtRedDiamond.text = p.AllRedDiamond < 10000 ? p.AllRedDiamond.ToString() :
                    p.AllRedDiamond < 100000000 ? (p.AllRedDiamond / 10000f).ToString("#0.00") + "万" :
                    (p.AllRedDiamond / 100000000f).ToString("#0.00") + "亿";
            });

            //跳转商店
            txtGoldCoin.transform.parent.Find("AddBtn").GetComponent<Button>().onClick.AddListener(() =>
            {
                // The gold add button opens the shop, and the red-diamond add button opens the
                // exchange window.
                ManagerBase<UIManager, UIAttribute>.Inst.ShowWindow(WinEnum.Win_Shop, true, UILayer.Center);
            });
            txtRedDiamond.transform.parent.Find("AddBtn").GetComponent<Button>().onClick.AddListener(() =>
            {
                ManagerBase<UIManager, UIAttribute>.Inst.ShowWindow(WinEnum.Win_Exchange, true, UILayer.Center);
            });

            //初始化滚动公告栏
            GlobalMessageQueue = new Queue<string>();
            // Looked up once here. Every notice clones this child, so it must exist under Bg.
            GlobalMessageText = GlobalMsgTrans.Find("Bg/Text");
            GlobalMsgTrans.gameObject.SetActive(false);

            // Notices without the fixed keyword in their text are dropped. Accepted ones play now,
            // or wait in the queue if a scroll is running.
            DataListenerTools.AddListener<Actor_GlobalMessage>(DataListenerComponent.Instance.ProtoDataListenerServer,
                Msg.GlobalMessage, (Actor_GlobalMessage p) =>
                {
                    //1.过滤消息
                    if (!p.Info.Contains("翻翻乐"))
                    {
                        return;
                    }
                    //如果当前正在执行滚动显示中，那就缓存，否则就直接显示
                    if (IsInShow)
                    {
                        GlobalMessageQueue.Enqueue(p.Info);
                    }
                    else
                    {
                        ShowGlobalMessage(p.Info);
                    }
                
                });
        }

        /// <summary>
        /// Clones the template, starts it at local x 440 and tweens it linearly for 10 seconds to
        /// minus 1.2 times its measured width. For example, a 500-unit text ends at x -600. On
        /// completion it hides the strip, clears IsInShow, starts the next queued notice and
        /// destroys the clone after 0.5 seconds.
        /// </summary>
        private void ShowGlobalMessage(string msg)
        {
            try
            {
                IsInShow = true;
                GlobalMsgTrans.gameObject.SetActive(true);
                // Each notice gets its own clone, so a finished clone can be destroyed while the
                // next one already scrolls.
                var copyGo = Object.Instantiate(GlobalMessageText.gameObject, GlobalMessageText.parent);
                copyGo.GetComponent<Text>().text = msg;

                copyGo.transform.SetParent(GlobalMessageText.parent);
                copyGo.transform.localScale = Vector3.one;
                copyGo.transform.localPosition = new Vector3(440,0,0);

                Vector3 targetDestination = new Vector3(-CalculateLengthOfText(msg, copyGo.GetComponent<Text>())*1.2f, 0, 0);
                copyGo.transform.DOLocalMove(targetDestination,10).SetEase(Ease.Linear).OnComplete(()=>
                {
                    GlobalMsgTrans.gameObject.SetActive(false);
                    IsInShow = false;

                    //检查是否有剩下的数据缓存，有的话取出来继续执行队列
                    if (GlobalMessageQueue.Count > 0)
                    {
                        ShowGlobalMessage(GlobalMessageQueue.Dequeue());
                    }
                    // The destroy is delayed 0.5 seconds, and it runs after the next notice has
                    // already been started.
                    Object.Destroy(copyGo,0.5f);
                });
            }
            catch (System.Exception)
            {
                //捕获获取不到元素的异常
            }
        }

        /// <summary>
        /// Returns the summed glyph advance of the message at the Text's font size and style. For
        /// example, three characters with advance 20 each give 60. ShowGlobalMessage uses this
        /// width to know how far left the notice must travel.
        /// </summary>
        private int CalculateLengthOfText(string message, Text tex)
        {
            // Removes the color tag markers before measuring, so most of the markup is not counted
            // as visible width.
            message = message.Replace("<color=","").Replace("</color>", "");
            int totalLength = 0;
            Font myFont = tex.font;
            // Glyphs must be requested into the font texture first, otherwise GetCharacterInfo has
            // no data for characters not yet rendered.
            myFont.RequestCharactersInTexture(message, tex.fontSize,tex.fontStyle);
            CharacterInfo characterInfo = new CharacterInfo();
 
            char[] arr = message.ToCharArray();
 
            foreach (char c in arr)
            {
                myFont.GetCharacterInfo(c, out characterInfo, tex.fontSize);
                totalLength += characterInfo.advance;
            }
 
            return totalLength;
        }

        /// <summary>
        /// On a server error, the tip is shown and Change and Reward are shown again so the player
        /// can retry. On success, the reveal coroutine runs.
        /// </summary>
        private void OnRichGameGetReward(Actor_RichGameGetReward obj)
        {
            if (obj.Error != 0)
            {
                FlyingComponent.Instance.ShowTips(obj.Message);
                ChangeCardButton.gameObject.SetActive(true);
                GetRewardButton.gameObject.SetActive(true);
            }
            else
            {
                IEnumeratorTool.StartCoroutine(PlayOpenAnimation(obj));
                
            }
        }

        /// <summary>
        /// 播放开牌动画
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        IEnumerator PlayOpenAnimation(Actor_RichGameGetReward obj)
        {
            // Sums the MultipleReward entries indexed by each hand's Result, then integer-divides
            // the sum by 10 before it is shown. For example, entries 15 and 30 give 45, which
            // becomes 4.
            int totalCount = 0;
            foreach (var item in cardClientTransDatas)
            {
                if(mRichGameData.MultipleReward != null)
                {
                    totalCount += mRichGameData.MultipleReward[item.Result];
                }
                // The result image prefab is chosen by the Result number and loaded
                // asynchronously, so the image can appear after the coroutine has moved on.
                var cardTypeImagePath = "Prefabs/CardType/paixing" + item.Result;
                BResources.AsyncLoad<GameObject>(cardTypeImagePath,(spr) =>
                {
                    if (spr != null)
                    {
                        item.CardTransform.transform.Find("CardType").GetComponent<Image>().sprite =
                            spr.GetComponent<SpriteRenderer>().sprite;
                        item.CardTransform.transform.Find("CardType").GetComponent<Image>().SetNativeSize();
                        item.CardTransform.transform.Find("CardType").gameObject.SetActive(true);
                    }
                });
            }

            // Other hands are revealed and their multipliers added only when playing 10 hands.
            // With 1 or 50 hands, only the self hand counts.
            if (mHandCount == 10)
            {
                // Uses the re-dealt cards if a re-deal happened; index 0 is the self hand.
                RepeatedField<CardList> cardList = mRichGameReGetCard==null?mRichGameStart.Cards:mRichGameReGetCard.Cards;
                // Starts at 1 to skip the self hand. With 10 hands the server list has 10 entries,
                // so i runs 1 to 9, matching Hand (1) to Hand (9).
                for (int i = 1; i <= cardList.Count-1; i++)
                {
                    Transform trans = OtherHandTrans.Find($"{mHandCount}/Hand ({i})");
                    List<int> tempIndex = new List<int>();
                    for (int j = 0; j < cardList[i].Cards.Count; j++)
                    {
                        int card = cardList[i].Cards[j];
                        // Locked cards are skipped because OnRichGameLockCard already flipped them
                        // face up in the same slot of every other hand.
                        if (lockCards.Contains(card))
                        {
                            continue;
                        }
                        // Puts each card into the first face-down slot not yet used in this hand.
                        // tempIndex is needed because ShowPerHandCard leaves UnShow active until
                        // its 0.1-second flip ends, so the activeSelf check alone would pick the
                        // same slot again.
                        for (int k = 1; k <= 5; k++)
                        {
                            if (!tempIndex.Contains(k) && trans.Find(k+"/UnShow").gameObject.activeSelf)
                            {
                                tempIndex.Add(k);
                                ShowPerHandCard(trans.Find(k.ToString()), card,false);
                                break;
                            }
                        }
                    }
                    
                    // Waits 0.1 seconds between hands so they flip in sequence.
                    yield return new WaitForSeconds(0.1f);
                    // Bg stays hidden until the hand's result image has loaded; the load callback
                    // shows it again.
                    trans.transform.Find("Bg").gameObject.SetActive(false);
                    if (mRichGameData.MultipleReward != null)
                    {
                        totalCount += mRichGameData.MultipleReward[cardList[i].Result];
                    }
                    var otherCardTypeImagePath = "Prefabs/CardType/paixing" + cardList[i].Result;
                    BResources.AsyncLoad<GameObject>(otherCardTypeImagePath,(spr) =>
                    {
                        if (spr != null)
                        {
                            trans.transform.Find("Bg/CardType").GetComponent<Image>().sprite =
                                spr.GetComponent<SpriteRenderer>().sprite;
                            trans.transform.Find("Bg/CardType").GetComponent<Image>().SetNativeSize();
                            trans.transform.Find("Bg/CardType").gameObject.SetActive(true);
                            trans.transform.Find("Bg").gameObject.SetActive(true);
                        }
                    });
                }
            }
            // Short pause so the last flips finish before the reward popups and the result text
            // appear.
            yield return new WaitForSeconds(0.3f);
            
            if (obj.Gold > 0)
            {
                // Gold and red diamond are each shown only when the server granted a positive
                // amount, cast to int for the popup.
                ItemGetComponent.Instance.ShowItemGet((int)ItemType.Gold,(int)obj.Gold);
            }

            if (obj.RedDiamond > 0)
            {
                ItemGetComponent.Instance.ShowItemGet((int)ItemType.Diamond,(int)obj.RedDiamond);
            }
            // Only Start stays visible. It now carries the two-stage reset, because IsInit is
            // still false from the start response.
            StartGameButton.gameObject.SetActive(true);
            ChangeCardButton.gameObject.SetActive(false);
            GetRewardButton.gameObject.SetActive(false);
            FinalRewardButton.gameObject.SetActive(false);
            if (obj.Gold == 0 && obj.RedDiamond == 0)
            {
                FlyingComponent.Instance.ShowTips("很遗憾，这是一幅散牌，请再接再励！");
            }

            // For example, a summed 45 becomes 4 times the stake.
            totalCount /= 10;
            if (mRichGameData.MultipleReward == null)
            {
                TipsRichGame.text = $"<color=#F8F400>本居游戏结束，好运有没有降临呢？再试试吧 ！</color>";
            }
            else
            {
                // A total of zero after the division gets the no-luck message, even when the
                // server paid something below one full stake.
                if (totalCount == 0)
                {
                    TipsRichGame.text = $"<color=#F8F400>本居游戏结束，很遗憾好运没有降临！请再次尝试！</color>";
                }
                else
                {
                    // The stake is the single-hand bet, so with a bet of 2000 and a total of 4,
                    // the text reads 8000 gold.
                    int rewardNum = mBetNum * totalCount;
                    string reward = rewardNum + (mBetType == 1 ? "金币" : "红钻");
                    // The total is compared with the hand count, which is the full stake paid.
                    // Equal gets the break-even text, more gets the big-win text, and less gets
                    // the not-enough-luck text.
                    if (totalCount == mHandCount)
                    {
                        TipsRichGame.text =
                            $"<color=#F8F400>虚惊一场！本局游戏总计</color><color=lime>【{totalCount}】</color><color=#F8F400>倍, 获得</color><color=lime>【{reward}】</color>";
                    }
                    else if (totalCount > mHandCount)
                    {
                        TipsRichGame.text =
                            $"<color=#F8F400>!!!简直不可思议，本轮游戏竟有</color><color=lime>【{totalCount}】</color><color=#F8F400>倍, </color><color=lime>【{reward}】</color><color=#F8F400>收入囊中!</color>";
                    }
                    else
                    {
                        TipsRichGame.text =
                            $"<color=#F8F400>似乎运气还不够? 本局游戏总计</color><color=lime>【{totalCount}】</color><color=#F8F400>倍, 获得</color><color=lime>【{reward}】</color>";
                    }
                }
            }

            // Unblocks close, bet selection and hand-count changes.
            this.IsEnd = true;
        }

        /// <summary>
        /// On error, only the tip is shown and Change and Reward stay visible. On success, the new
        /// cards fill the unlocked slots and the reward is then claimed automatically.
        /// </summary>
        private void OnRichGameReGetCard(Actor_RichGameReGetCard obj)
        {
            if (obj.Error != 0)
            {
                FlyingComponent.Instance.ShowTips(obj.Message);
                return;
            }
            ChangeCardButton.gameObject.SetActive(false);
            GetRewardButton.gameObject.SetActive(false);
            mRichGameReGetCard = obj;
            // Index 0 is the self hand; the other entries belong to the other hands.
            CardList selfCardList = mRichGameReGetCard.Cards[0];
            List<int> selfTempCardList = new List<int>();
            foreach (var p in selfCardList.Cards)
            {
                selfTempCardList.Add(p);
            }

            //初始化客户端数据
            cardClientTransDatas.Clear();
            CardClientData cltData = new CardClientData();
            cltData.CardTransform = SelfCardPanelTrans;
            cltData.CardList = new List<int>();
            foreach (var p in selfCardList.Cards)
            {
                cltData.CardList.Add(p);
            }
            cltData.Result = mRichGameReGetCard.Cards[0].Result;
            cardClientTransDatas.Add(cltData);

            // Collects the slots of unlocked cards in dictionary order and removes their keys.
            // Only locked cards keep their slot mapping.
            List<int> tempKeys = new List<int>();
            List<Transform> tempTransforms = new List<Transform>();
            foreach (var p in SelfHandCardTransDic)
            {
                if (!lockCards.Contains(p.Key))
                {
                    tempTransforms.Add(p.Value);
                    tempKeys.Add(p.Key);
                }
            }

            foreach (var p in tempKeys)
            {
                SelfHandCardTransDic.Remove(p);
            }

            // New unlocked cards fill the freed slots in order. For example, with 105 and 212
            // locked and new cards [105, 212, 301, 409, 113], the cards 301, 409 and 113 take the
            // three freed slots. index also stops at the number of freed slots.
            int index = 0;
            foreach (var p in selfTempCardList)
            {
                if (!lockCards.Contains(p) && index < tempTransforms.Count)
                {
                    Transform trans = tempTransforms[index];
                    SelfHandCardTransDic.Add(p, trans);
                    ShowPerHandCard(trans, p);
                    ++index;
                }
            }
            //更新牌面为翻牌
            for (int j = 1; j <= 5; j++)
            {
                SelfCardPanelTrans.Find($"{j}/Show/Lock").gameObject.SetActive(false);
                SelfCardPanelTrans.Find($"{j}/Show/Tips").gameObject.SetActive(false);
            }
            // A re-deal is followed straight by the reward claim, so each round allows at most one
            // change.
            IEnumeratorTool.StartCoroutine(OnAutoGetReward());
        }

        /// <summary>
        /// The 0.5-second delay lets the 0.2-second card flips finish before the reward reply
        /// starts the reveal.
        /// </summary>
        IEnumerator OnAutoGetReward()
        {
            yield return new WaitForSeconds(0.5f);
            SessionComponent.Instance.Session.Send(new Actor_RichGameGetReward());
        }

        /// <summary>
        /// The server reply decides the lock state. Result true adds the card to lockCards and
        /// false removes it, and the list is kept free of duplicates.
        /// </summary>
        private void OnRichGameLockCard(Actor_RichGameLockCard obj)
        {
            if (obj.Error != 0)
            {
                FlyingComponent.Instance.ShowTips(obj.Message);
                return;
            }

            if (obj.Result)
            {
                if (!lockCards.Contains(obj.LockedCard))
                {
                    lockCards.Add(obj.LockedCard);
                }
            }
            else
            {
                if (lockCards.Contains(obj.LockedCard))
                {
                    lockCards.Remove(obj.LockedCard);
                }
            }

            // A card that is not in the current self hand only updates the list.
            if (SelfHandCardTransDic.ContainsKey(obj.LockedCard))
            {
                SelfHandCardTransDic[obj.LockedCard].Find("Show/Lock").gameObject.SetActive(obj.Result);
            }
            else
            {
                return;
            }

            //同步其他副手牌
            Transform selfCardTransform = SelfHandCardTransDic[obj.LockedCard];
            // For each other hand (none when mHandCount is 1), the slot with the same name as the
            // locked self slot is reset to face down first.
            for (int handIndex = 1; handIndex <= mHandCount - 1; handIndex++)
            {
                Transform otherCardTransform = OtherHandTrans.Find($"{mHandCount}/Hand ({handIndex})");
                otherCardTransform.Find(selfCardTransform.name + "/Show").gameObject.SetActive(false);
                otherCardTransform.Find(selfCardTransform.name + "/UnShow").gameObject.SetActive(true);
                // Locking flips the same card face up in that slot of every other hand, with no
                // click handler because isSelfHand is false. Unlocking leaves the slot face down.
                if (obj.Result)
                {
                    //别人锁牌,一样换牌
                    otherCardTransform.Find(selfCardTransform.name + "/Show").localScale = new Vector3(1, 1, 1);
                    otherCardTransform.Find(selfCardTransform.name + "/UnShow").localScale = new Vector3(1, 1, 1);
                    ShowPerHandCard(otherCardTransform.Find(selfCardTransform.name), obj.LockedCard,false);
                }
                else
                {
                    //恢复原样
                    otherCardTransform.Find(selfCardTransform.name + "/Show").localScale = new Vector3(1, 1, 1);
                    otherCardTransform.Find(selfCardTransform.name + "/UnShow").localScale = new Vector3(1, 1, 1);
                    otherCardTransform.Find(selfCardTransform.name + "/Show").gameObject.SetActive(false);
                    otherCardTransform.Find(selfCardTransform.name + "/UnShow").gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// The response is stored even on error, so the polling shuffle coroutine sees it and
        /// stops. On error, Start is shown again.
        /// </summary>
        private void OnRichGameStart(Actor_RichGameStart obj)
        {
            mRichGameStart = obj;
            if (obj.Error != 0)
            {
                FlyingComponent.Instance.ShowTips(obj.Message);
                StartGameButton.gameObject.SetActive(true);
            }
            else
            {
                // Marks a round in progress. IsInit false makes the next Start click reset the
                // board first, and IsEnd false blocks bet, hand and close actions.
                IsInit = false;
                IsEnd = false;
                WashCardHandAnimation();
            }
        }

        /// <summary>
        /// 初始化副手牌
        /// </summary>
        void InitOtherHandCard()
        {
            // With a single hand there are no other hands to reset.
            if (mHandCount == 1)
            {
                return;
            }
            // For example, with 10 hands this resets Hand (1) to Hand (9) under group "10", all
            // five slots face down, with the result Bg hidden.
            for (int i = 1; i <= mHandCount - 1; i++)
            {
                Transform trans = OtherHandTrans.Find($"{mHandCount}/Hand ({i})");
                for (int j = 1; j <= 5; j++)
                {
                    trans.Find(j + "/Show").gameObject.SetActive(false);
                    trans.Find(j + "/UnShow").gameObject.SetActive(true);
                }
                trans.transform.Find("Bg").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Arrives after each Open. SetBetsInfo must run before InitOtherHandCard, because it
        /// resets mHandCount to 1, which decides which other hands get reset.
        /// </summary>
        private void OnRichGameDataGet(Actor_RichGameDataGet obj)
        {
            mRichGameData = obj;
            SetBetsInfo();
            InitHandCard();
            InitOtherHandCard();
            StartGameButton.gameObject.SetActive(true);
            ChangeCardButton.gameObject.SetActive(false);
            GetRewardButton.gameObject.SetActive(false);
            FinalRewardButton.gameObject.SetActive(false);
            TipsRichGame.text = "<color=#F8F400>点击【开始游戏】，开始欢乐翻翻乐吧</color>";
            //更新牌面为翻牌
            for (int j = 1; j <= 5; j++)
            {
                SelfCardPanelTrans.Find($"{j}/Show/Lock").gameObject.SetActive(false);
                SelfCardPanelTrans.Find($"{j}/Show/Tips").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        void InitHandCard()
        {
            //更新牌面为翻牌
            for (int i = 1; i <= 5; i++)
            {
                // Puts the card back to face down and clears the lock and pair markers on every
                // self slot.
                SelfCardPanelTrans.Find($"{i}/UnShow").gameObject.SetActive(true);
                SelfCardPanelTrans.Find($"{i}/Show/Lock").gameObject.SetActive(false);
                SelfCardPanelTrans.Find($"{i}/Show/Tips").gameObject.SetActive(false);
            }

            SelfCardPanelTrans.Find("CardType").gameObject.SetActive(false);
        }

        /// <summary>
        /// Labels and wires a button for each gold and red-diamond bet the server sent, then
        /// selects the first gold bet with one hand. GoldBets must not be empty, and buttons are
        /// found by 1-based child names.
        /// </summary>
        void SetBetsInfo()
        {
            for (int i = 0; i < mRichGameData.GoldBets.Count; i++)
            {
                // Bets of 10000 or more are integer-divided, so 50000 shows "5万".
                string numGold = mRichGameData.GoldBets[i] < 10000 ? mRichGameData.GoldBets[i].ToString() : ((mRichGameData.GoldBets[i] / 10000).ToString() + "万");
                GoldBetButtonTrans.Find($"{i + 1}/Text").GetComponent<Text>().text = numGold;
                // Old listeners are removed because this runs on every data response, and each
                // Open brings a new one.
                GoldBetButtonTrans.Find((i + 1).ToString()).GetComponent<Button>().onClick.RemoveAllListeners();
                // A per-iteration copy is needed because the lambda captures a variable, and the
                // for-loop i would be shared by every button.
                int index = i;
                GoldBetButtonTrans.Find((i + 1).ToString()).GetComponent<Button>().onClick.AddListener(() =>
                {
                    if (!IsEnd)
                    {
                        FlyingComponent.Instance.ShowTips("请先完成当前游戏再切换哦");
                    }
                    else
                    {
                        // Only allowed between rounds. It sets the bet type and amount, refreshes
                        // the info panel, which clears every Select mark, then marks this button.
                        mBetType = 1;
                        mBetNum = mRichGameData.GoldBets[index];
                        UpdateShowInfo();
                        GoldBetButtonTrans.Find($"{index + 1}/Select").gameObject.SetActive(true);
                    }
                });
            }

            for (int i = 0; i < mRichGameData.RedDiamondBets.Count; i++)
            {
                // Red-diamond bet labels use the same integer-divided 万 formatting as the gold
                // bets.
                var numRedDiamond = mRichGameData.RedDiamondBets[i] < 10000 ? mRichGameData.RedDiamondBets[i].ToString() : mRichGameData.RedDiamondBets[i] / 10000 + "万";
                RedDiamondBetButtonTrans.Find($"{i + 1}/Text").GetComponent<Text>().text = numRedDiamond + "";
                RedDiamondBetButtonTrans.Find((i + 1).ToString()).GetComponent<Button>().onClick.RemoveAllListeners();
                int index = i;
                RedDiamondBetButtonTrans.Find((i + 1).ToString()).GetComponent<Button>().onClick.AddListener(() =>
                {
                    if (!IsEnd)
                    {
                        FlyingComponent.Instance.ShowTips("请先完成当前游戏再切换哦");
                    }
                    else
                    {
                        // The same selection logic as the gold buttons, with bet type 2 and the
                        // red-diamond bet list.
                        mBetType = 2;
                        mBetNum = mRichGameData.RedDiamondBets[index];
                        UpdateShowInfo();
                        RedDiamondBetButtonTrans.Find($"{index + 1}/Select").gameObject.SetActive(true);
                    }
                });
            }

            // mHandIndex is not reset here; Open resets it to 0 before the data request.
            mBetType = 1;
            mBetNum = mRichGameData.GoldBets[0];
            mHandCount = 1;
            UpdateShowInfo();
            GoldBetButtonTrans.Find("1/Select").gameObject.SetActive(true);
            
            HandText.text = mHandCount.ToString() + " 手";
            // Shows only the hand group named 1 by default, matching the reset hand count.
            OtherHandTrans.transform.Find(1.ToString()).gameObject.SetActive(false);
            OtherHandTrans.transform.Find(10.ToString()).gameObject.SetActive(false);
            OtherHandTrans.transform.Find(50.ToString()).gameObject.SetActive(false);
            OtherHandTrans.transform.Find(mHandCount.ToString()).gameObject.SetActive(true);
        }

        /// <summary>
        /// Clears the Select marks on exactly three buttons per currency and refreshes the currency
        /// icon, per-hand cost, hand count and total. For example, a 3000 bet with 10 hands shows
        /// "3000" and a total of "3万".
        /// </summary>
        void UpdateShowInfo()
        {
            for (int i = 1; i <= 3; i++)
            {
                GoldBetButtonTrans.Find($"{i}/Select").gameObject.SetActive(false);
                RedDiamondBetButtonTrans.Find($"{i}/Select").gameObject.SetActive(false);
            }

            ShowInfoTrans.transform.Find("GoldImage").gameObject.SetActive(mBetType == 1);
            ShowInfoTrans.transform.Find("RedDiamondImage").gameObject.SetActive(mBetType == 2);
            string numGold = mBetNum < 10000 ? mBetNum.ToString() : ((mBetNum / 10000).ToString() + "万");

            ShowInfoTrans.transform.Find("Cost/Value")
                .GetComponent<Text>().text = numGold ;
            ShowInfoTrans.transform.Find("Count/Value")
                .GetComponent<Text>().text =
                mHandCount.ToString() + " 手";
            int totalCost = mBetNum * mHandCount;
            ShowInfoTrans.transform.Find("TotalCost/Value")
                .GetComponent<Text>().text = (totalCost < 10000 ? totalCost.ToString() : (totalCost / 10000).ToString()+"万").ToString();
        }

        /// <summary>
        /// Resets every piece of round and bet state before the data request, so a stale round
        /// cannot carry over into a reopened window. The bet buttons stay unwired until the data
        /// response.
        /// </summary>
        public override void Open()
        {
            base.Open();
            mRichGameData = null;
            mBetNum = 0;
            mHandCount = 1;
            mBetType = 1;
            mHandIndex = 0;
            mRichGameStart = null;
            mRichGameReGetCard = null;
            SelfHandCardTransDic.Clear();
            lockCards.Clear();
            cardClientTransDatas.Clear();
            IsInit = true;
            IsEnd = true;

            // Everything bet-related waits for this reply; OnRichGameDataGet does the setup.
            SessionComponent.Instance.Session.Send(new Actor_RichGameDataGet());

            // 用户数据
            var user = UserComponent.Instance;
            txtRedDiamond.text = user.User.RedDiamond < 10000 ? user.User.RedDiamond.ToString() :
                user.User.RedDiamond < 100000000 ? (user.User.RedDiamond / 10000f).ToString("#0.00") + "万" :
                (user.User.RedDiamond / 100000000f).ToString("#0.00") + "亿";
            txtGoldCoin.text = user.User.Gold < 10000 ? user.User.Gold.ToString() :
                user.User.Gold < 100000000 ? (user.User.Gold / 10000f).ToString("#0.00") + "万" :
                (user.User.Gold / 100000000f).ToString("#0.00") + "亿";
            HelpInfoPanel.gameObject.SetActive(false);
            // Shows the help panel only the first time per user, tracked by a per-user PlayerPrefs
            // key that is set once.
            if (string.IsNullOrEmpty(PlayerPrefs.GetString($"RichGameFirstIn_{user.User.UserId}")))
            {
                HelpInfoPanel.gameObject.SetActive(true);
                PlayerPrefs.SetString($"RichGameFirstIn_{user.User.UserId}","SET" );
            }

            // Registers the AutoAttackChange entry on the custom data channel and then sets it, so
            // other listeners on that channel are notified.
            DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer,Msg.AutoAttackChange);
            DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.AutoAttackChange,
                false, true);
        }

        void WashCardHandAnimation()
        {
            // This is also called again from the end of the coroutine to repeat the shuffle while
            // the start response is still missing.
            IEnumeratorTool.StartCoroutine(OnWashCardAnima());
        }

        /// <summary>
        /// Squeezes the self cards together by moving the layout spacing from 10 to -126 in 5.8
        /// steps, then spreads them back. About 24 steps each way reach -129.2 and 13.2, which are
        /// clamped to -126 and 10. It then checks the start response and deals, restarts, or shows
        /// Start again.
        /// </summary>
        IEnumerator OnWashCardAnima()
        {
            float startSpaceX = 10;
            while (startSpaceX > -126f)
            {
                startSpaceX -= 5.8f;
                SelfCardPanelTrans.GetComponent<HorizontalLayoutGroup>().spacing =
                    startSpaceX;
                // A 0.001-second wait effectively yields about once per frame, so the animation
                // speed depends on frame rate.
                yield return new WaitForSeconds(0.001f);
            }

            if (startSpaceX != -126.0f)
            {
                startSpaceX = -126.0f;
            }

            SelfCardPanelTrans.GetComponent<HorizontalLayoutGroup>().spacing =
                startSpaceX;
            yield return new WaitForSeconds(0.05f);
            while (startSpaceX < 10)
            {
                startSpaceX += 5.8f;
                SelfCardPanelTrans.GetComponent<HorizontalLayoutGroup>().spacing =
                    startSpaceX;
                yield return new WaitForSeconds(0.001f);
            }

            if (startSpaceX > 10)
            {
                startSpaceX = 10;
            }

            SelfCardPanelTrans.GetComponent<HorizontalLayoutGroup>().spacing =
                startSpaceX;

            // If the response is still missing, it waits 0.1 seconds and starts a new shuffle,
            // repeating until the response arrives.
            if (mRichGameStart == null)
            {
                //如果还没拿到数据，继续循环等待
                yield return new WaitForSeconds(0.1f);
                WashCardHandAnimation();
            }
            else if (mRichGameStart.Error == 0)
            {
                ShowHandCard();
            }
            else
            {
                StartGameButton.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 显示手牌
        /// </summary>
        void ShowHandCard()
        {
            //文档那边默认第一分牌是个人手牌，其他的是别人的
            var itemCards = mRichGameStart.Cards[0].Cards;
            // Rank counting uses card % 100, so two suits of the same rank count together.
            CardCountDic = new Dictionary<int, int>();
            for (int j = 0; j < itemCards.Count; j++)
            {
                var card = itemCards[j];
                if (!CardCountDic.ContainsKey(card%100))
                {
                    CardCountDic.Add(card%100,1);
                }
                else
                {
                    CardCountDic[card % 100]++;
                }
                // Card j goes into slot j+1. Card values within a hand must be distinct, since Add
                // throws on a duplicate key.
                ShowPerHandCard(SelfCardPanelTrans.Find($"{j + 1}"), card);
                SelfHandCardTransDic.Add(card, SelfCardPanelTrans.Find($"{j + 1}"));
            }

            //初始化客户端数据
            var selfCltData = new CardClientData();
            selfCltData.CardTransform = SelfCardPanelTrans;
            selfCltData.CardList = new List<int>();
            foreach (var p in itemCards)
            {
                selfCltData.CardList.Add(p);
            }

            // The result for the self hand comes from the server and is kept for the reveal.
            selfCltData.Result = mRichGameStart.Cards[0].Result;
            cardClientTransDatas.Add(selfCltData);

            ChangeCardButton.gameObject.SetActive(true);
            GetRewardButton.gameObject.SetActive(true);

            TipsRichGame.text = $"<color=#F8F400>点击牌面，选择需要保留的手牌，</color><color=#0085F8>再次点击取消</color>";

            // Slots whose rank appears more than once in the hand get the Tips marker, so pairs
            // are visible when choosing locks.
            foreach (var p in SelfHandCardTransDic)
            {
                if (CardCountDic.ContainsKey(p.Key % 100) && CardCountDic[p.Key % 100] > 1)
                {
                    p.Value.Find("Show/Tips").gameObject.SetActive(true);
                }
                else
                {
                    p.Value.Find("Show/Tips").gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 显示手牌
        /// </summary>
        void ShowPerHandCard(Transform transform, int card, bool isSelfHand = true)
        {
            // Shows the card face down and removes the old click handler immediately, so the card
            // cannot be clicked during the flip. It then queues the sprite loads and runs the flip
            // tween.
            Transform showTrans = transform.Find("Show");
            Transform unshowTrans = transform.Find("UnShow");
            showTrans.gameObject.SetActive(false);
            unshowTrans.gameObject.SetActive(true);
            transform.GetComponent<Button>()?.onClick.RemoveAllListeners();
            //白桃花，红桃，方块，草花范围 1~13
            int color = card / 100;
            int hash = card % 100;
            var bigHuaPath = "Prefabs/Poker/plist_puke_color_big_" + color;
            BResources.AsyncLoad<GameObject>(bigHuaPath,(spr) =>
            {
                if (spr != null)
                {
                    showTrans.transform.Find("BigHua").GetComponent<Image>().sprite =
                        spr.GetComponent<SpriteRenderer>().sprite;
                    showTrans.transform.Find("BigHua").GetComponent<Image>().SetNativeSize();
                }
            });

            var smallHuaPath = "Prefabs/Poker/plist_puke_color_small_" + color;
            BResources.AsyncLoad<GameObject>(smallHuaPath,(spr) =>
            {
                if (spr != null)
                {
                    showTrans.transform.Find("SmallHua").GetComponent<Image>().sprite =
                        spr.GetComponent<SpriteRenderer>().sprite;
                    showTrans.transform.Find("SmallHua").GetComponent<Image>().SetNativeSize();
                }
            });
            int val = 0;
            // Suits 1 and 3 pick value-sprite variant 1 and other suits pick variant 0. For
            // example, 312 loads plist_puke_value_1_12.
            if (color == 1 || color == 3)
            {
                val = 1;
            }

            var valPath = "Prefabs/Poker/plist_puke_value_" + val + "_" + hash;
            BResources.AsyncLoad<GameObject>(valPath,(spr) =>
            {
                if (spr != null)
                {
                    showTrans.transform.Find("Value").GetComponent<Image>().sprite =
                        spr.GetComponent<SpriteRenderer>().sprite;
                    showTrans.transform.Find("Value").GetComponent<Image>().SetNativeSize();
                }
            });

            // The null-conditional lets this run on other-hand slots, which may have no Lock
            // child.
            showTrans.Find("Lock")?.gameObject.SetActive(false);
            unshowTrans.gameObject.SetActive(true);
            unshowTrans.localScale = new Vector3(1, 1, 1);
            // Flips the card by squashing UnShow to zero width over 0.1 seconds, swapping to Show
            // at zero width, and expanding it over 0.1 seconds. Both scales are then set back to 1
            // so later flips start from a normal size.
            unshowTrans.DOScaleX(0, 0.1f).onComplete = () =>
            {
                showTrans.localScale = new Vector3(0, 1, 1);
                unshowTrans.gameObject.SetActive(false);
                showTrans.gameObject.SetActive(true);
                showTrans.DOScaleX(1, 0.1f).onComplete = () =>
                {
                    unshowTrans.localScale = new Vector3(1, 1, 1);
                    showTrans.localScale = new Vector3(1, 1, 1);
                    showTrans.gameObject.SetActive(true);
                    unshowTrans.gameObject.SetActive(false);
                    // Only self-hand slots become clickable. Each click sends this card's lock
                    // request, and the reply's Result decides whether it is locked or unlocked.
                    if (isSelfHand)
                    {
                        transform.GetComponent<Button>()?.onClick.RemoveAllListeners();
                        transform.GetComponent<Button>()?.onClick.AddListener(() =>
                        {
                            SessionComponent.Instance.Session.Send(new Actor_RichGameLockCard
                            {
                                LockedCard = card,
                            });
                        });
                    }
                };
            };
        }
    }
}
