/*
 * Runs the client side of a table where four betting hands play against one main hand. Init
 * subscribes to the server pushes for entering, bets, phase changes, history records and seats,
 * and their handlers keep GameState, WaitTime and spaceWardData up to date. OnStateChange turns
 * the phase number into a table reset, a bet display, a deal animation or a settlement animation.
 * A coroutine that runs once a second counts WaitTime down into the tip text. Init must run before
 * Open, because Open fills the chip lists that the toggle and chip buttons read and then asks the
 * server for the current table state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BDFramework.DataListener;
using BDFramework.ResourceMgr;
using BDFramework.UFlux;
using BDFramework.UI;
using DG.Tweening;
using ETHotfix;
using Google.Protobuf.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using System.Linq;
using BDFramework;
using BDFramework.Sound;
using ETModel;
using UnityEngine.Networking;

namespace MeldaVex.UI
{
    [UI((int)WinEnum.Win_SpaceWar, "Windows/UFlux/SpaceWar/Window_SpaceWar")]
    public class Window_SpaceWar : AWindow
    {
        #region binder blocks
        /// <summary>
        /// The attribute strings are child paths inside the window prefab, and the many Find calls
        /// below depend on that same hierarchy, so renaming a prefab node means changing the
        /// matching strings in both places.
        /// </summary>
        [TransformPath("CloseBtn")] private Button closeBtn;
        [TransformPath("HelpInfoBtn")] private Button HelpInfoBtn;
        [TransformPath("HelpInfo/CloseBtn")] private Button HelpInfoCloseBtn;
        [TransformPath("HelpInfo")] private Transform HelpInfoPanel;
        [TransformPath("HeadInfo/GoldCoinButton/num")] private Text txtGoldCoin;
        [TransformPath("HeadInfo/RedDiamondButton/num")] private Text txtRedDiamond;
        [TransformPath("ActionPanel/Tips")] private Text txtTipsInfo;
        [TransformPath("SelectPanel/Gold")] private Transform GoldBetButtonTrans;
        [TransformPath("SelectPanel/RedDiamond")] private Transform RedDiamondBetButtonTrans;
        /// <summary>
        /// Holds the main hand: CardList with five slots named 1 to 5 plus a Line node, a Type
        /// text, and CoinInfo/Gold and CoinInfo/RedDiamond. Settlement fills it from entry 0 of
        /// spaceWardData.
        /// </summary>
        [TransformPath("MainPersonPanel/Data")] private Transform MainPersonTrans;
        /// <summary>
        /// Has children named 1 to 4, each with BetBtn, BetTips, SelfBet, Select, TotalBet,
        /// CardList, Type, Result and Coins. The child name is the 1-based position that bets send
        /// as SelectPos.
        /// </summary>
        [TransformPath("ActionPanel")] private Transform SelfFourPersionTrans;
        [TransformPath("OnlineCount")] private Transform OnlineCountTrans;
        [TransformPath("Result")] private Transform GameResultTrans;
        /// <summary>
        /// Has sixteen children named "Result (1)" to "Result (16)", each with sub-nodes 1 to 4
        /// that hold Win and Lose markers.
        /// </summary>
        [TransformPath("HistoryResult/List")] private Transform GameRecordListTrans;
        [TransformPath("SelectPanel/RedDiamondToggle")] private Transform RedDiamondToggleTrans;
        /// <summary>
        /// Has Seat1 to Seat4, each with SeatBtn and Info. An active Info node means the seat is
        /// taken, and the seat click handler relies on that.
        /// </summary>
        [TransformPath("SeatList")] private Transform SeatListTrans;
        [TransformPath("MainPersonPanel/Data/headImg")] private Transform MainHeadTrans;
        [TransformPath("HeadInfo/headImg")] private Transform LeftHeadTrans;
        [TransformPath("HeadInfo/nickName")] private Transform LeftNameTrans;
        #endregion
        
        
        /// <summary>
        /// 当前游戏阶段
        /// </summary>
        int GameState = 0;
        
        /// <summary>
        /// 当前阶段剩余时间（单位：毫秒）
        /// </summary>
        int WaitTime = 0;

        /// <summary>
        /// 1 金币 2红钻
        /// </summary>
        int CurrentBetType = 1;

        /// <summary>
        /// 筹码值
        /// </summary>
        long CurrentBetValue = 2L;
        /// <summary>
        /// 我的总下注
        /// </summary>
        long MyTotalBetGold=0L;
        /// <summary>
        /// 我的总下注
        /// </summary>
        long MyTotalBetRedDiamond = 0L;
        

        /// <summary>
        /// 每个位置的牌
        /// </summary>
        private RepeatedField<SpaceWardPostionData> spaceWardData;

        /// <summary>
        /// 我下注的积分
        /// </summary>
        private Dictionary<int, long> MyBetGoldDic = new Dictionary<int, long>();
        /// <summary>
        /// 我下注的积分
        /// </summary>
        private Dictionary<int, long> MyBetRedDiamondDic = new Dictionary<int, long>();

        /// <summary>
        /// Holds four chip values chosen by SetBetList from the balance tier. Index i belongs to
        /// the chip button named i+1. The list is empty until Open runs.
        /// </summary>
        private List<int> GoldBetList = new List<int>();
        private List<int> RedDiamondBetList = new List<int>();
        
        /// <summary>
        /// Newest record is last and the list is capped at 16 entries. Each inner list holds one
        /// int per hand, where 1 shows a win marker and -1 a loss marker.
        /// </summary>
        List<List<int>> RecordData=new List<List<int>>();

        /// <summary>
        /// 每个头像当前显示的下载头像，下一次下载替换时连同贴图一起销毁
        /// </summary>
        private Dictionary<Image, Sprite> HeadSpriteDic = new Dictionary<Image, Sprite>();

        /// <summary>
        /// Indexed by a hand's Type. Settlement compares Types as numbers, so a later entry beats
        /// an earlier one. A Type outside 0 to 14 throws when it is looked up.
        /// </summary>
        private string[] SpaceWarTypeName =new string[]{ "散牌", "拼一", "拼二","拼三","拼四","拼五","拼六","拼七","拼八","拼九","拼十","银十","金十","炸弹","五小"};

        public Window_SpaceWar(string path) : base(path)
        {
        }

        public Window_SpaceWar(Transform transform) : base(transform)
        {
        }

        /// <summary>
        /// 初始化逻辑
        /// </summary>
        public override void Init()
        {
            // Every listener is attached here and not in Open, so each is added once per window
            // instance. The chip buttons are the exception: SetBetList rebuilds their listeners on
            // each Open.
            base.Init();
            HelpInfoBtn.onClick.AddListener(()=>{
                HelpInfoPanel.gameObject.SetActive(true);
            });
            HelpInfoCloseBtn.onClick.AddListener(()=>{
                HelpInfoPanel.gameObject.SetActive(false);
            });
            
            // The leave request is sent and the window closes at once, without waiting for a
            // reply.
            closeBtn.onClick.AddListener(() =>
            {
                SessionComponent.Instance.Session.Send(new Actor_LeaveSpaceWar());
                this.Close();
            });
            // Clicking the popup background hides the settlement result. OnSettlementAction shows
            // it again at the next settlement, and Open hides it on entry.
            GameResultTrans.Find("Background").GetComponent<Button>().onClick.AddListener(() =>
            {
                GameResultTrans.gameObject.SetActive(false);
            });
            
            // The header balance uses three bands: below 10,000 the raw number, below 100,000,000
            // the value in ten-thousands with two decimals and 万, and otherwise the value in
            // hundred-millions with 亿. For example, 123456 becomes 12.35万.
            DataListenerTools.AddListener(DataListenerServer.GetService("UpdateGold"),Msg.UpdateGold,(o)=>
            {
                Actor_UpdateUserGold data = o as Actor_UpdateUserGold;
                txtGoldCoin.text = data.AllGold < 10000L ? data.AllGold.ToString() : data.AllGold < 100000000L ? (data.AllGold / 10000.0f).ToString("#0.00")+"万":(data.AllGold/100000000.0f).ToString("#0.00")+"亿";
            });
            
            // Same three-band formatting as the gold header, applied to the red diamond balance.
            DataListenerTools.AddListener(DataListenerServer.GetService("UpdateRedDiamond"),Msg.UpdateRedDiamond,(o)=>
            {
                Actor_UpdateUserRedDiamond data = o as Actor_UpdateUserRedDiamond;
                txtRedDiamond.text = data.AllRedDiamond < 10000L ? data.AllRedDiamond.ToString() : data.AllRedDiamond < 100000000L ? (data.AllRedDiamond / 10000.0f).ToString("#0.00")+"万":(data.AllRedDiamond/100000000.0f).ToString("#0.00")+"亿";
            });
            
            // Switching currency shows only the matching chip row and makes its first chip
            // current. Invoking chip 1's click then sets the same values again and moves the
            // Select highlight. GoldBetList[0] and RedDiamondBetList[0] must exist, so this only
            // works after SetBetList has run.
            RedDiamondToggleTrans.GetComponent<Toggle>().onValueChanged.AddListener((isOn) =>
            {
                GoldBetButtonTrans.gameObject.SetActive(!isOn);
                RedDiamondBetButtonTrans.gameObject.SetActive(isOn);
                
                if (!isOn)
                {
                    this.CurrentBetType = 1;
                    this.CurrentBetValue = GoldBetList[0];
                    GoldBetButtonTrans.Find((1).ToString()).GetComponent<Button>().onClick.Invoke();
                }
                else
                {
                    this.CurrentBetType = 2;
                    this.CurrentBetValue = RedDiamondBetList[0];
                    RedDiamondBetButtonTrans.Find((1).ToString()).GetComponent<Button>().onClick.Invoke();
                }
            });
            // The gold row starts visible, which matches the CurrentBetType default of 1.
            GoldBetButtonTrans.gameObject.SetActive(true);
            RedDiamondBetButtonTrans.gameObject.SetActive(false);
            
          
            
            // Each of these handlers runs whether or not the window is showing. Each one checks
            // visibility itself before it draws.
            DataListenerTools.AddListener<Actor_EnterSpaceWar>(DataListenerComponent.Instance.ProtoDataListenerServer,
                Msg.EnterSpaceWar, this.OnEnterSpaceWar);
            
            DataListenerTools.AddListener<Actor_SpaceWarBetAction>(DataListenerComponent.Instance.ProtoDataListenerServer,
                Msg.SpaceWarBetAction, this.OnSpaceWarBetAction);
            
            DataListenerTools.AddListener<Actor_SpaceWarStateChange>(DataListenerComponent.Instance.ProtoDataListenerServer,
                Msg.SpaceWarStateChange, OnSpaceWarStateChange);
            
            DataListenerTools.AddListener<Actor_SpaceWarRecords>(DataListenerComponent.Instance.ProtoDataListenerServer,
                Msg.SpaceWarRecords, OnSpaceWarRecords);
            
            DataListenerTools.AddListener<Actor_SpaceWarStand>(DataListenerComponent.Instance.ProtoDataListenerServer,
                Msg.SpaceWarStand, OnSpaceWarStand);

            // Started once here, and it loops forever. It keeps running while the window is
            // hidden, but it only counts down when the window is visible.
            IEnumeratorTool.StartCoroutine( this.OnSecondIEnumerator());
            
            // The copy in index is needed because the lambdas run later. Capturing the for-loop
            // variable i would give every button the final value 5.
            for (int i = 1; i <= 4; i++)
            {
                var index = i;
                SelfFourPersionTrans.transform.Find(i.ToString()).Find("BetBtn").GetComponent<Button>().onClick
                    .AddListener(() =>
                    {
                        // Bets are only sent during phase 1, and clicks at any other time are
                        // dropped here. Local totals are not touched at this point; they change
                        // only when the server echo reaches OnSpaceWarBetAction.
                        if (this.GameState != 1)
                        {
                            return;
                        }

                        // Exactly one amount is nonzero. For example, a 5000 chip with
                        // CurrentBetType 1 sends BetGold 5000 and BetRedDiamond 0.
                        var msg = new Actor_SpaceWarBetAction()
                        {
                            SelectPos = index,
                            BetGold = this.CurrentBetType == 1 ? this.CurrentBetValue : 0L,
                            BetRedDiamond = this.CurrentBetType == 2 ? this.CurrentBetValue : 0L,
                        };
                        SessionComponent.Instance.Session.Send(msg);
                    });
            }
            
            
            for (int i = 1; i <= 4; i++)
            {
                var index = i;
                this.SeatListTrans.transform.Find($"Seat{i}/SeatBtn").GetComponent<Button>().onClick.AddListener((() =>
                {
                    // A seat whose Info is active is taken, so clicks on it send nothing.
                    if (this.SeatListTrans.transform.Find($"Seat{index}/Info").gameObject.activeSelf)
                    {
                        return;
                    }
                    // Seat requests use a 0-based position (Seat1 sends 0), while bet requests use
                    // the 1-based hand name.
                    var msg = new Actor_SpaceWarSelectStand()
                    {
                        SelectPos = index - 1,
                    };
                    SessionComponent.Instance.Session.Send(msg);
                }));
                // Every seat starts empty until the first stand message fills it.
                SeatListTrans.transform.Find($"Seat{i}/Info").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Replaces the phase, the countdown and the whole hand list with the server's copy. Any
        /// bet totals added locally by OnSpaceWarBetAction since the last push are dropped.
        /// </summary>
        private void OnSpaceWarStateChange(Actor_SpaceWarStateChange obj)
        {
            this.GameState = obj.State;
            this.WaitTime = obj.WaitTime;
            this.spaceWardData = obj.SpaceWardData;
            
           this.OnlineCountTrans.transform.Find("Text").GetComponent<Text>().text = $"在线{obj.OnlineCount}人";
           // The main hand's amounts use a coarser format than the header: up to 10,000 the raw
           // number, above that an integer division by 10,000 plus 万. For example, 25999 shows as
           // 2万.
           this.MainPersonTrans.transform.Find("CoinInfo/Gold/Text").GetComponent<Text>().text = obj.MainPersonGold<=10000? obj.MainPersonGold.ToString():obj.MainPersonGold/10000+"万";
           this.MainPersonTrans.transform.Find("CoinInfo/RedDiamond/Text").GetComponent<Text>().text = obj.MainPersonRedDiamond<=10000? obj.MainPersonRedDiamond.ToString():obj.MainPersonRedDiamond/10000+"万";

           // The shown result is the message amount minus this client's own stake for the round,
           // and it is written back into the message fields. For example, MyFinalGold 30000 with
           // MyTotalBetGold 10000 shows a lime 20000, and MyFinalGold 0 with the same stake shows
           // a red -10000.
           if (obj.State == 3)  //结算阶段
           { 
               //显示我的结果 
               obj.MyFinalGold = obj.MyFinalGold - MyTotalBetGold;
               obj.MyFinalRedDiamond = obj.MyFinalRedDiamond - MyTotalBetRedDiamond;
               if (obj.MyFinalGold > 0)
               {
                   this.GameResultTrans.Find("SelfResult/CoinInfo/Gold/Text").GetComponent<Text>().text =
                       "<color=lime>" + obj.MyFinalGold.ToString() + "</color>";
               }
               else if (obj.MyFinalGold < 0)
               {
                   this.GameResultTrans.Find("SelfResult/CoinInfo/Gold/Text").GetComponent<Text>().text =
                       "<color=red>" + obj.MyFinalGold.ToString() + "</color>";
               }
               else
               {
                   this.GameResultTrans.Find("SelfResult/CoinInfo/Gold/Text").GetComponent<Text>().text =
                       "<color=white>" + 0 + "</color>";
               }

               if (obj.MyFinalRedDiamond > 0)
               {
                   this.GameResultTrans.Find("SelfResult/CoinInfo/RedDiamond/Text").GetComponent<Text>().text =
                       "<color=lime>" + obj.MyFinalRedDiamond.ToString() + "</color>";
               }
               else if (obj.MyFinalRedDiamond < 0)
               {
                   this.GameResultTrans.Find("SelfResult/CoinInfo/RedDiamond/Text").GetComponent<Text>().text =
                       "<color=red>" + obj.MyFinalRedDiamond.ToString() + "</color>";
               }
               else
               {
                   this.GameResultTrans.Find("SelfResult/CoinInfo/RedDiamond/Text").GetComponent<Text>().text =
                       "<color=white>" + 0 + "</color>";
               }
           }
            // The phase visuals only run while the window is showing; state, wait time and hand
            // data are still stored so the countdown and later phases stay in step, and a new
            // round still clears the table and this client's bet records.
            if (Transform.gameObject.activeSelf)
            {
                this.OnStateChange(this.GameState);
            }
            else if (obj.State == 0)
            {
                this.OnReadyAction();
            }

            // The main head image is downloaded again whenever the push carries an icon.
            // SetUserHeadImg destroys the previous downloaded sprite for that Image.
            if (!string.IsNullOrEmpty(obj.Icon))
            {
                IEnumeratorTool.StartCoroutine(SetUserHeadImg(MainHeadTrans.GetComponent<Image>(), obj.Icon));
            }
        }

        /// <summary>
        /// RefreshType 0 replaces the history, and any other value appends to it. Each record is a
        /// pipe-separated list of ints, so "1|-1|-1|1" becomes [1,-1,-1,1]. A piece that is not a
        /// number makes int.Parse throw, and the remaining records in the message are skipped.
        /// </summary>
        private void OnSpaceWarRecords(Actor_SpaceWarRecords obj)
        {
             if(obj.RefreshType == 0)
                RecordData.Clear();
             
             for (int i = 0; i < obj.Records.Count; i++)
             {
                 var strs = obj.Records[i].Split('|');
                 List<int> list=new List<int>();
                 for (int j = 0; j < strs.Length; j++)
                 {
                     list.Add(int.Parse(strs[j]));
                 }
                 RecordData.Add(list);
             }

             // Drops the oldest records from the front so that no more than the 16 display slots
             // are kept.
             while (RecordData.Count > 16)
             {
                 RecordData.RemoveAt(0);
             }
            
           
             
                 //显示历史记录
            for (int i = 1; i <= 16; i++)
            {
                // Slots beyond the number of records are hidden.
                if (i > RecordData.Count)
                {
                  GameRecordListTrans.Find($"Result ({i})").gameObject.SetActive(false);
                  continue;
                }
                else
                {
                    GameRecordListTrans.Find($"Result ({i})").gameObject.SetActive(true);
                    // Only the slot that holds the newest record (the last one) shows the Current
                    // marker.
                    GameRecordListTrans.Find($"Result ({i})/Current").gameObject.SetActive(RecordData.Count == i);
                    for (int j = 1; j <= 4; j++)
                    {
                        // Each record needs at least four values. A value other than 1 or -1 shows
                        // neither marker.
                        GameRecordListTrans.Find($"Result ({i})/{j}/Win").gameObject.SetActive(RecordData[i-1][j-1] == 1);
                        GameRecordListTrans.Find($"Result ({i})/{j}/Lose").gameObject.SetActive(RecordData[i-1][j-1] == -1);
                    }
                }
        
            }
        }

        /// <summary>
        /// Users must hold at least four entries, with entry i-1 for Seat i. A UserId of 0 or less
        /// hides Info, which both marks the seat empty and lets SeatBtn send requests again.
        /// </summary>
        private void OnSpaceWarStand(Actor_SpaceWarStand obj)
        {
            for (int i = 1; i <= 4; i++)
            {
                var user = obj.Users[i-1];
                this.SeatListTrans.transform.Find($"Seat{i}/Info").gameObject.SetActive(user.UserId>0);
                if (user.UserId > 0)
                {
                    if (!string.IsNullOrEmpty(user.Icon))
                    {
                        IEnumeratorTool.StartCoroutine(SetUserHeadImg(SeatListTrans.transform.Find($"Seat{i}/Info/headImg").GetComponent<Image>(), user.Icon));
                    }
                    else
                    {
                        
                        // With no icon, the seat takes the sprite from a resource prefab's
                        // SpriteRenderer, loaded synchronously. This sprite is not added to
                        // HeadSpriteDic, so later downloads never destroy it.
                        this.SeatListTrans.transform.Find($"Seat{i}/Info/headImg").GetComponent<Image>().sprite = BResources.Load<GameObject>("Prefabs/Image/"+3).GetComponent<SpriteRenderer>().sprite;
                    }
                    this.SeatListTrans.transform.Find($"Seat{i}/Info/nickName").GetComponent<Text>().text = user.NickName;
                }
            }
        }

        /// <summary>
        /// Downloads the texture at the icon URL and wraps it in a sprite with a centre pivot. On
        /// an HTTP or network error it only logs and leaves the current sprite in place. On success
        /// it first destroys the sprite and texture it downloaded earlier for the same Image, so
        /// repeated updates do not pile up textures. If two downloads overlap for one Image, the
        /// one that finishes last is shown.
        /// </summary>
        IEnumerator SetUserHeadImg(Image image,string icon)
        {
            UnityWebRequest webRequest=UnityWebRequestTexture.GetTexture(icon);
            
            yield return webRequest.SendWebRequest();
            if (webRequest.isHttpError || webRequest.isNetworkError)
            {
                Debug.Log(webRequest.error);
            }
            else
            {
                //获取到头像的texture2D
                Texture2D t = ((DownloadHandlerTexture)webRequest.downloadHandler).texture;
                Sprite sp = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
                if (HeadSpriteDic.TryGetValue(image, out var oldSp))
                {
                    GameObject.Destroy(oldSp.texture);
                    GameObject.Destroy(oldSp);
                }
                HeadSpriteDic[image] = sp;
                image.sprite = sp;
            }
            // Disposed on both the error path and the success path, after the texture has been
            // read.
            webRequest.Dispose();
        }

        /// <summary>
        /// Counts down once a second. While the window is hidden it waits without counting down, so
        /// the countdown pauses and resumes from the stored value; the next server push replaces it
        /// anyway. Example: WaitTime 5500 becomes 4500 and shows 4, then 3500 shows 3, and so on
        /// until 500 becomes -500, which is clamped to 0 and shows 0. After that, ticks skip until
        /// a new WaitTime arrives.
        /// </summary>
        IEnumerator OnSecondIEnumerator()
        {
            while (true)
            {
                if (!Transform.gameObject.activeSelf)
                {
                    yield return new UnityEngine.WaitForSeconds(1);
                }
                else
                {
                    if (this.WaitTime <= 0)
                    {
                        yield return new UnityEngine.WaitForSeconds(1);
                        continue;
                    }

                    this.WaitTime -= 1000;
                    if (this.WaitTime <= 0)
                    {
                        this.WaitTime = 0;
                    }
                
                    // A state outside 0 to 3 leaves the tip text unchanged.
                    switch (this.GameState)
                    {
                        case 0:
                            this.txtTipsInfo.text = $"正在清扫战场...剩余{this.WaitTime/1000}秒";
                            break;
                        case 1:
                            this.txtTipsInfo.text = $"请点击壹贰叁肆所在框选择援助对象...剩余{this.WaitTime/1000}秒";
                            break;
                        case 2:
                            this.txtTipsInfo.text = $"正在发放战斗武器...剩余{this.WaitTime/1000}秒";
                            break;
                        case 3:
                            this.txtTipsInfo.text = $"战斗一触即发...剩余{this.WaitTime/1000}秒";
                            break;
                    }
                    yield return new UnityEngine.WaitForSeconds(1);
                }
            }
        }

        /// <summary>
        /// A nonzero Error shows the server message and changes nothing. Otherwise every accepted
        /// bet, from any user, starts a coin animation and is added to the local hand data, so
        /// totals stay current between server state pushes.
        /// </summary>
        private void OnSpaceWarBetAction(Actor_SpaceWarBetAction obj)
        {
            if (obj.Error!=0)
            {
                FlyingComponent.Instance.ShowTips(obj.Message);
                return;
            }

            // No enter or state message may have arrived yet. The list is created so the bet can
            // still be recorded.
            if (this.spaceWardData == null)
            {
                this.spaceWardData=new RepeatedField<SpaceWardPostionData>();
            }
            // Matched on Postion, which carries the 1-based hand number that the bet button sent.
            var targetData = this.spaceWardData.FirstOrDefault((data => data.Postion == obj.SelectPos));
            IEnumeratorTool.StartCoroutine(OnShowCoins(obj.UserId, obj.SelectPos,obj.BetGold,obj.BetRedDiamond));
            // The first bet on a position with no entry creates one with zero totals and no cards,
            // and it is appended at the end of the list.
            if(targetData==null)
            {
                targetData = new SpaceWardPostionData()
                {
                    Postion = obj.SelectPos,
                    Cards = new RepeatedField<int>(),
                    TotalBetGold = 0,
                    TotalBetRedDiamond = 0,
                    MyBetGold = 0,
                    MyBetRedDiamond = 0,
                };
                this.spaceWardData.Add(targetData);
            }

            targetData.TotalBetGold += obj.BetGold;
            targetData.TotalBetRedDiamond += obj.BetRedDiamond;
            
            // Only bets whose UserId is the logged-in user update the MyBet fields, the
            // per-position dictionaries and the round totals. Settlement reads these to compute
            // the shown result and to decide which coins fly back.
            if (obj.UserId == UserComponent.Instance.User.UserId)
            {
                targetData.MyBetGold += obj.BetGold;
                targetData.MyBetRedDiamond += obj.BetRedDiamond;
                
                if (!this.MyBetGoldDic.ContainsKey(obj.SelectPos))
                {
                    this.MyBetGoldDic.Add(obj.SelectPos,0);
                }
                if (!this.MyBetRedDiamondDic.ContainsKey(obj.SelectPos))
                {
                    this.MyBetRedDiamondDic.Add(obj.SelectPos,0);
                }

                this.MyBetGoldDic[obj.SelectPos]+=obj.BetGold;
                this.MyBetRedDiamondDic[obj.SelectPos] += obj.BetRedDiamond;
                MyTotalBetGold += obj.BetGold;
                MyTotalBetRedDiamond += obj.BetRedDiamond;
                this.SelfFourPersionTrans.transform.Find($"{obj.SelectPos}/BetTips").gameObject.SetActive(false);
            }

            // Redraws only while the window is visible. Hidden updates still add to spaceWardData,
            // and the next OnBetAction draws them.
            if (Transform.gameObject.activeSelf)
            {
                this.OnBetAction();
            }
            
            if (obj.UserId==UserComponent.Instance.User.UserId)
            {
                this.SelfFourPersionTrans.transform.Find($"{obj.SelectPos}/BetTips").gameObject.SetActive(false);
            }

        }

        

        /// <summary>
        /// 进入牛牛
        /// </summary>
        /// <param name="obj"></param>
        private  void OnEnterSpaceWar(Actor_EnterSpaceWar obj)
        {
            // An error reply shows the tip and closes the window, keeping no state from the reply.
            if (obj.Error != 0)
            {
                FlyingComponent.Instance.ShowTips(obj.Message);
                this.Close();
                return;
            }

            this.GameState = obj.State;
            this.WaitTime = obj.WaitTime;
            // Sets the tip right away, so the countdown text appears before the coroutine's first
            // one-second tick.
            switch (obj.State)
            {
                case 0:
                    this.txtTipsInfo.text = $"正在清扫战场...剩余 {this.WaitTime/1000} 秒";
                    break;
                case 1:
                    this.txtTipsInfo.text = $"请点击ABCD所在框选择援助对象...剩余 {this.WaitTime/1000} 秒";
                    break;
                case 2:
                    this.txtTipsInfo.text = $"正在发放战斗武器...剩余 {this.WaitTime/1000} 秒";
                    break;
                case 3:
                    this.txtTipsInfo.text = $"战斗一触即发...剩余 {this.WaitTime/1000} 秒";
                    break;
            }

            this.spaceWardData = obj.SpaceWardData;
            this.MainPersonTrans.transform.Find("CoinInfo/Gold/Text").GetComponent<Text>().text = obj.MainPersonGold<=10000? obj.MainPersonGold.ToString():obj.MainPersonGold/10000+"万";
            this.MainPersonTrans.transform.Find("CoinInfo/RedDiamond/Text").GetComponent<Text>().text = obj.MainPersonRedDiamond<=10000? obj.MainPersonRedDiamond.ToString():obj.MainPersonRedDiamond/10000+"万";
            this.OnlineCountTrans.transform.Find("Text").GetComponent<Text>().text = $"在线{obj.OnlineCount}人";
            // Unlike the state-change push, this runs the phase visuals without checking whether
            // the window is visible.
            this.OnStateChange(obj.State);
        }

        /// <summary>
        /// Maps a phase to its visuals. Phase 0 resets the table. Phase 1 shows bet tips on all
        /// four hands and draws the totals. Phase 2 starts the deal animation, and phase 3 starts
        /// the settlement. Other values do nothing. Deal and settlement run as coroutines, so this
        /// returns at once, and a later phase can begin while they are still running.
        /// </summary>
        public void OnStateChange(int state)
        {
            switch (state)
            {
                case 0:
                    FlyingComponent.Instance.ShowTips($"休息一下吧！");
                    this.OnReadyAction();
                    break;
                case 1:
                    FlyingComponent.Instance.ShowTips($"下注阶段");
                    for (int i = 1; i <= 4; i++)
                    {
                        this.SelfFourPersionTrans.Find($"{i}").transform.Find("BetTips").gameObject.SetActive(true);
                    }

                    this.OnBetAction();
                    break;
                case 2:
                    FlyingComponent.Instance.ShowTips($"发牌阶段");
                    IEnumeratorTool.StartCoroutine(this.OnDealAction());
                    break;
                case 3:
                    FlyingComponent.Instance.ShowTips($"结算阶段");
                    IEnumeratorTool.StartCoroutine(this.OnSettlementAction());
                    break;
            }
        }

        /// <summary>
        /// Needs spaceWardData to hold the main hand at index 0 and the four betting hands at
        /// indexes 1 to 4, each with at least five cards; fewer entries or cards throw. It reveals
        /// the main cards, then each hand's cards, and writes type names and win or lose labels
        /// into the popup. After one second it shows the popup, then moves coins.
        /// </summary>
        IEnumerator OnSettlementAction()
        {
            if (this.spaceWardData == null)
            {
                yield return null;
                yield break;
            }
            for (int i = 1; i <= 5; i++)
            {
                // ShowPerCard flips one card face up. The short waits spread the five flips and
                // their sounds over time.
                ShowPerCard(MainPersonTrans.transform.Find("CardList/" + i),this.spaceWardData[0].Cards[i-1]);
                
                SoundComponent.Instance.PlayClip("Prefabs/Audio/settle");
                yield return new WaitForSeconds(0.01f);
            }

            this.MainPersonTrans.transform.Find("Type").GetComponent<Text>().text = SpaceWarTypeName[this.spaceWardData[0].Type];
            this.MainPersonTrans.transform.Find("Type").gameObject.SetActive(true);

            this.GameResultTrans.Find("Result/0").GetComponent<Text>().text = SpaceWarTypeName[this.spaceWardData[0].Type]; 
            

            for (int i = 1; i <= 4; i++)
            {
                var handTrans = SelfFourPersionTrans.Find( i.ToString());

                for (int j = 1; j <= 5; j++)
                {
                    ShowPerCard(handTrans.transform.Find("CardList/"+j),this.spaceWardData[i].Cards[j-1]);
                    SoundComponent.Instance.PlayClip("Prefabs/Audio/settle");
                    yield return new WaitForSeconds(0.01f);
                }
                yield return new WaitForSeconds(0.01f);
              
                handTrans.transform.Find("Type").GetComponent<Text>().text = SpaceWarTypeName[this.spaceWardData[i].Type];
                handTrans.transform.Find("Type").gameObject.SetActive(true);
                
                
                //显示弹出框
                var str = SpaceWarTypeName[this.spaceWardData[i].Type];
                // A hand wins only when its Type is strictly greater than the main hand's, so
                // equal types show as a loss. For example, main Type 8 and hand Type 8 shows 负.
                if (this.spaceWardData[i].Type > this.spaceWardData[0].Type)
                {
                   str += "  <color=lime>胜</color>";
                }
                else
                {
                    str += "  <color=red>负</color>";
                }

                this.GameResultTrans.Find("Result/"+i).GetComponent<Text>().text = str;

            }
            yield return new WaitForSeconds(1f);
            //显示结果
            this.GameResultTrans.gameObject.SetActive(true);
            SoundComponent.Instance.PlayClip("Prefabs/Audio/getreward");
           
            for (int i = 1; i <= 4; i++)
            {
                var handTrans = SelfFourPersionTrans.Find( i.ToString());
                handTrans.transform.Find("Result").gameObject.SetActive(true);
                if (this.spaceWardData[i].Type > this.spaceWardData[0].Type)
                {
                    //自己的结果自己来结算
                    handTrans.transform.Find("Result/Win").gameObject.SetActive(true);
                    handTrans.transform.Find("Result/Lose").gameObject.SetActive(false);
                    
                    
                    // The if has no braces, so it covers only the following loop. On a winning
                    // hand, gold coins fly out only if this client put gold on that hand. Each
                    // active coin whose name contains Gold goes to the gold balance or the online
                    // counter, chosen by a random draw, and is destroyed when it arrives.
                    if(MyBetGoldDic.ContainsKey(i)&&MyBetGoldDic[i]>0)
                    for (int j = handTrans.Find("Coins").childCount - 1; j >= 0; j--)
                    {
                        var go = handTrans.Find("Coins").GetChild(j).gameObject;
                        if (go.activeSelf)
                        {
                            Vector3 endPos = Vector3.zero;
                            if (go.name.Contains("Gold"))
                            {
                                if (RandomHelper.RandomNumber(0, 100) <= 50)
                                {
                                    endPos = this.txtGoldCoin.transform.position;
                                }
                                else
                                {
                                    endPos = this.OnlineCountTrans.transform.position;
                                }
                                
                                go.transform.DOMove(endPos, 0.1f).SetEase(Ease.Linear).onComplete += () =>
                                {
                                    GameObject.Destroy(go);
                                };
                                yield return new WaitForSeconds(0.03f);
                            }
                        }
                    }
                    // The red diamond version of the same step: it runs only if this client put
                    // red diamonds on that hand, and it moves the active coins whose names do not
                    // contain Gold.
                    if(MyBetRedDiamondDic.ContainsKey(i)&&MyBetRedDiamondDic[i]>0)
                        for (int j = handTrans.Find("Coins").childCount - 1; j >= 0; j--)
                        {
                            var go = handTrans.Find("Coins").GetChild(j).gameObject;
                            if (go.activeSelf)
                            {
                                Vector3 endPos = Vector3.zero;
                                if (!go.name.Contains("Gold"))
                                {
                                    if (RandomHelper.RandomNumber(0, 100) <= 50)
                                    {
                                        endPos = this.txtRedDiamond.transform.position;
                                    }
                                    else
                                    {
                                        endPos =this.OnlineCountTrans.transform.position;
                                    }
                                    
                                    go.transform.DOMove(endPos, 0.1f).SetEase(Ease.Linear).onComplete += () =>
                                    {
                                        GameObject.Destroy(go);
                                    };
                                    yield return new WaitForSeconds(0.03f);
                                }
                            }
                        }
                }
                else
                {
                    handTrans.transform.Find("Result/Win").gameObject.SetActive(false);
                    handTrans.transform.Find("Result/Lose").gameObject.SetActive(true);
                    // On a losing hand, every active coin of either currency flies to the matching
                    // main-hand coin label and is destroyed. The activeSelf check skips inactive
                    // children, which keeps the Gold and RedDiamond templates that OnShowCoins
                    // clones, as long as those templates stay inactive.
                    for (int j = handTrans.Find("Coins").childCount - 1; j >= 0; j--)
                    {
                        var go = handTrans.Find("Coins").GetChild(j).gameObject;
                        if (go.activeSelf)
                        {
                            Vector3 endPos = Vector3.zero;
                            if (go.name.Contains("Gold"))
                            {
                                endPos=this.MainPersonTrans.transform.Find("CoinInfo/Gold").position;
                            }
                            else
                            {
                                endPos=this.MainPersonTrans.transform.Find("CoinInfo/RedDiamond").position;
                            }
                            
                            go.transform.DOMove(endPos, 0.1f).SetEase(Ease.Linear).onComplete += () =>
                            {
                                GameObject.Destroy(go);
                            };
                            yield return new WaitForSeconds(0.03f);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Redraws every hand from spaceWardData. It first zeroes the totals and hides the own-bet
        /// markers, then fills them from the entry whose Postion equals the hand number; hands with
        /// no entry stay at zero. It also hides all five card slots, so a call during the deal or
        /// settlement hides the cards on screen.
        /// </summary>
        private void OnBetAction()
        {
            SoundComponent.Instance.PlayClip("Prefabs/Audio/bet");
            for (int i = 1; i <= 4; i++)
            {
                var handTrans = SelfFourPersionTrans.Find( i.ToString());
                handTrans.transform.Find("SelfBet").gameObject.SetActive(false);
                handTrans.transform.Find("Select").gameObject.SetActive(false);
                handTrans.transform.Find("TotalBet/Gold/Text").GetComponent<Text>().text = 0+"";
                handTrans.transform.Find("TotalBet/RedDiamond/Text").GetComponent<Text>().text = 0+"";
                if (this.spaceWardData != null)
                {
                    foreach (var data in this.spaceWardData)
                    {
                        if (data.Postion == i)
                        {
                            if (data.MyBetGold > 0 || data.MyBetRedDiamond > 0)
                            {
                                handTrans.transform.Find("SelfBet").gameObject.SetActive(true);
                                handTrans.transform.Find("Select").gameObject.SetActive(true);
                                // Same format as the main hand amounts: raw up to 10,000,
                                // otherwise whole ten-thousands with 万.
                                handTrans.transform.Find("SelfBet/Gold/Text").GetComponent<Text>().text = data.MyBetGold<=10000? data.MyBetGold.ToString():data.MyBetGold/10000+"万";
                                handTrans.transform.Find("SelfBet/RedDiamond/Text").GetComponent<Text>().text = data.MyBetRedDiamond<=10000? data.MyBetRedDiamond.ToString():data.MyBetRedDiamond/10000+"万";
                            }

                            handTrans.transform.Find("TotalBet/Gold/Text").GetComponent<Text>().text = data.TotalBetGold<=10000? data.TotalBetGold.ToString():data.TotalBetGold/10000+"万";
                            handTrans.transform.Find("TotalBet/RedDiamond/Text").GetComponent<Text>().text = data.TotalBetRedDiamond<=10000? data.TotalBetRedDiamond.ToString():data.TotalBetRedDiamond/10000+"万";
                            break;
                        }
                    }
                }

                for (int j = 1; j <= 5; j++)
                {
                    handTrans.transform.Find("CardList/" + j).gameObject.SetActive(false);
                }
            }
        }


        /// <summary>
        /// Prepares a new round. It hides cards, types, results and bet markers, zeroes the totals,
        /// destroys the coin clones and clears this client's bet trackers. It is also called while
        /// the window is hidden when a phase 0 push arrives, so the stake tracking restarts every
        /// round.
        /// </summary>
        private void OnReadyAction()
        {
            
            MainPersonTrans.transform.Find("CardList").gameObject.SetActive(false);
            MainPersonTrans.transform.Find("Type").gameObject.SetActive(false);
            for (int i = 1; i <= 5; i++)
            {
                MainPersonTrans.transform.Find("CardList/" + i).gameObject.SetActive(false);
            }

            for (int i = 1; i <= 4; i++)
            {
                var handTrans = SelfFourPersionTrans.Find( i.ToString());
                handTrans.transform.Find("CardList").gameObject.SetActive(false);
                handTrans.transform.Find("Result").gameObject.SetActive(false);
                handTrans.transform.Find("Type").gameObject.SetActive(false);
                handTrans.transform.Find("SelfBet").gameObject.SetActive(false);
                handTrans.transform.Find("Select").gameObject.SetActive(false);
                handTrans.transform.Find("BetTips").gameObject.SetActive(false);
                handTrans.transform.Find("TotalBet/Gold/Text").GetComponent<Text>().text = 0+"";
                handTrans.transform.Find("TotalBet/RedDiamond/Text").GetComponent<Text>().text = 0+"";
                for (int j = 1; j <= 5; j++)
                {
                    handTrans.transform.Find("CardList/" + j).gameObject.SetActive(false);
                }

                // Walks the children backwards and destroys only the active ones, so the clones
                // are removed and the inactive templates stay.
                for (int j = handTrans.transform.Find("Coins").childCount - 1; j >= 0; j--)
                {
                    var go = handTrans.transform.Find("Coins").GetChild(j).gameObject;
                    if (go.activeSelf)
                    {
                        GameObject.Destroy(go);
                    }
                }
            }
            // Clearing these means a previous round's stake is never subtracted in the next
            // settlement result and never triggers coins flying back.
            MyBetGoldDic.Clear();
            MyBetRedDiamondDic.Clear();
            MyTotalBetGold = 0;
            MyTotalBetRedDiamond = 0;
        }

        /// <summary>
        /// Lays out face-down cards. The main hand's five cards come first at 0.01 seconds apart,
        /// then a 0.1 second pause, then hands 1 to 4 in order the same way. Each CardList is
        /// turned off before its Line is hidden and then turned back on. The faces are shown later
        /// by ShowPerCard at settlement.
        /// </summary>
        IEnumerator OnDealAction()
        {
            MainPersonTrans.transform.Find("CardList").gameObject.SetActive(false);
            MainPersonTrans.transform.Find("CardList/Line").gameObject.SetActive(false);
            MainPersonTrans.transform.Find("CardList").gameObject.SetActive(true);
            for (int i = 1; i <= 5; i++)
            {
                MainPersonTrans.transform.Find("CardList/" + i + "/UnShow").gameObject.SetActive(true);
                MainPersonTrans.transform.Find("CardList/" + i).gameObject.SetActive(true);
                SoundComponent.Instance.PlayClip("Prefabs/Audio/deal");
                yield return new WaitForSeconds(0.01f);
            }

            yield return new WaitForSeconds(0.1f);
            
            for (int i = 1; i <= 4; i++)
            {
                var handTrans = SelfFourPersionTrans.Find( i.ToString());
                handTrans.transform.Find("CardList").gameObject.SetActive(false);
                handTrans.transform.Find("CardList/Line").gameObject.SetActive(false);
                handTrans.transform.Find("CardList").gameObject.SetActive(true);
                handTrans.transform.Find("BetTips").gameObject.SetActive(false);
                for (int j = 1; j <= 5; j++)
                {
                    handTrans.transform.Find("CardList/" + j + "/UnShow").gameObject.SetActive(true);
                    handTrans.transform.Find("CardList/" + j).gameObject.SetActive(true);
                    SoundComponent.Instance.PlayClip("Prefabs/Audio/deal");
                    yield return new WaitForSeconds(0.01f);
                }

                yield return new WaitForSeconds(0.1f);
            }
        }

        
        /// <summary>
        /// Order matters here. SetBetList fills the chip lists before the toggle is reset, because
        /// the toggle handler reads entry 0 of those lists. The enter request is sent on every
        /// Open, and its reply is handled by OnEnterSpaceWar.
        /// </summary>
        public override void Open()
        {
            base.Open();
            UserComponent userComponent = UserComponent.Instance;

            this.txtRedDiamond.text = userComponent.User.RedDiamond < 10000L ? userComponent.User.RedDiamond.ToString() : userComponent.User.RedDiamond < 100000000L ? (userComponent.User.RedDiamond / 10000.0f).ToString("#0.00")+"万":(userComponent.User.RedDiamond/100000000.0f).ToString("#0.00")+"亿";
            this.txtGoldCoin.text = userComponent.User.Gold < 10000L ? userComponent.User.Gold.ToString() : userComponent.User.Gold < 100000000L ? (userComponent.User.Gold / 10000.0f).ToString("#0.00")+"万":(userComponent.User.Gold/100000000.0f).ToString("#0.00")+"亿";
            this.SetBetList();
            SessionComponent.Instance.Session.Send(new Actor_EnterSpaceWar());
            GameResultTrans.gameObject.SetActive(false);
            // Setting isOn to false fires onValueChanged only if the toggle was on, which switches
            // back to the gold row. If it was already off, SetBetList's final click has already
            // selected gold chip 1.
            RedDiamondToggleTrans.GetComponent<Toggle>().isOn = false;
            if (!string.IsNullOrEmpty(UserComponent.Instance.User.Icon))
            {
                IEnumeratorTool.StartCoroutine(SetUserHeadImg(LeftHeadTrans.GetComponent<Image>(), UserComponent.Instance.User.Icon));
            }
            else
            {
                this.LeftHeadTrans.GetComponent<Image>().sprite = BResources.Load<GameObject>("Prefabs/Image/"+3).GetComponent<SpriteRenderer>().sprite;
            }
            this.LeftNameTrans.GetComponent<Text>().text = UserComponent.Instance.User.NickName;
        }

        /// <summary>
        /// Picks four chip values per currency by balance tier: up to 1,000,000 gives 1000, 2000,
        /// 5000 and 10000; up to 5,000,000 gives 5000, 10000, 30000 and 50000; up to 10,000,000
        /// gives 10000, 20000, 50000 and 100000; anything higher gives 20000, 50000, 100000 and
        /// 200000. For example, a gold balance of 3,000,000 gets the second tier. The balance is
        /// read once here, so the tiers hold until the next Open.
        /// </summary>
        public void SetBetList()
        {
            GoldBetList.Clear();
            RedDiamondBetList.Clear();
            if (UserComponent.Instance.User.Gold <= 1000000)
            {
                GoldBetList.AddRange(new List<int>() {1000, 2000, 5000, 10000});
            }
            else if (UserComponent.Instance.User.Gold <= 5000000)
            {
                GoldBetList.AddRange(new List<int>() {5000, 10000, 30000, 50000});
            }
            else if (UserComponent.Instance.User.Gold <= 10000000)
            {
                GoldBetList.AddRange(new List<int>() {10000, 20000, 50000, 100000});
            }
            else
            {
                GoldBetList.AddRange(new List<int>() {20000, 50000, 100000, 200000});
            }
            
            if (UserComponent.Instance.User.RedDiamond <= 1000000)
            {
                RedDiamondBetList.AddRange(new List<int>() {1000, 2000, 5000, 10000});
            }
            else if (UserComponent.Instance.User.RedDiamond <= 5000000)
            {
                RedDiamondBetList.AddRange(new List<int>() {5000, 10000, 30000, 50000});
            }
            else if (UserComponent.Instance.User.RedDiamond <= 10000000)
            {
                RedDiamondBetList.AddRange(new List<int>() {10000, 20000, 50000, 100000});
            }
            else
            {
                RedDiamondBetList.AddRange(new List<int>() {20000, 50000, 100000, 200000});
            }

            for (int i = 0; i < GoldBetList.Count; i++)
            {
                // The label shows the raw value below 10000, and whole ten-thousands with 万 from
                // there up. So 5000 shows 5000 and 30000 shows 3万.
                var data = GoldBetList[i] < 10000 ? GoldBetList[i].ToString() : (GoldBetList[i] / 10000)+"万";
                this.GoldBetButtonTrans.Find($"{i+1}/Text").GetComponent<Text>().text = data;
                // Old listeners are removed before new ones are added, so repeated Opens do not
                // stack click handlers on the same chip.
                GoldBetButtonTrans.Find((i+1).ToString()).GetComponent<Button>().onClick.RemoveAllListeners();
                var index = i;
                GoldBetButtonTrans.Find((i+1).ToString()).GetComponent<Button>().onClick
                    .AddListener(() =>
                    {
                        // Clears Select on all eight chips across both rows, so exactly one chip
                        // stays highlighted.
                        for (int j = 1; j <= 4; j++)
                        {
                            GoldBetButtonTrans.Find($"{j}/Select").gameObject.SetActive(false);
                            RedDiamondBetButtonTrans.Find($"{j}/Select").gameObject.SetActive(false);
                        }

                        this.GoldBetButtonTrans.Find($"{index+1}/Select").gameObject.SetActive(true);
                        this.CurrentBetType = 1;
                        this.CurrentBetValue = this.GoldBetList[index];
                    });
                this.GoldBetButtonTrans.Find($"{index+1}/Select").gameObject.SetActive(false);
            }
            
            for (int i = 0; i < RedDiamondBetList.Count; i++)
            {
                var data = RedDiamondBetList[i] < 10000 ? RedDiamondBetList[i].ToString() : (RedDiamondBetList[i] / 10000)+"万";
                this.RedDiamondBetButtonTrans.Find($"{i+1}/Text").GetComponent<Text>().text = data.ToString();
                RedDiamondBetButtonTrans.Find($"{(i+1)}").GetComponent<Button>().onClick.RemoveAllListeners();
                var index = i;
                RedDiamondBetButtonTrans.Find((i+1).ToString()).GetComponent<Button>().onClick
                    .AddListener(() =>
                    {
                        for (int j = 1; j <= 4; j++)
                        {
                            GoldBetButtonTrans.Find($"{j}/Select").gameObject.SetActive(false);
                            RedDiamondBetButtonTrans.Find($"{j}/Select").gameObject.SetActive(false);
                        }

                        this.RedDiamondBetButtonTrans.Find($"{index+1}/Select").gameObject.SetActive(true);
                        this.CurrentBetType = 2;
                        this.CurrentBetValue = this.RedDiamondBetList[index];
                    });
                this.RedDiamondBetButtonTrans.Find($"{index+1}/Select").gameObject.SetActive(false);
            }
            // Finishes with gold chip 1 selected, which sets CurrentBetType to 1 and
            // CurrentBetValue to GoldBetList[0].
            this.GoldBetButtonTrans.Find((1).ToString()).GetComponent<Button>().onClick.Invoke();

        }

        /// <summary>
        /// Starts the card face down, loads the suit and value sprites asynchronously, and plays a
        /// flip. The back's X scale shrinks to 0 over 0.1 seconds, then the front grows from 0 to 1
        /// over 0.1 seconds, and both end at scale 1. A sprite load that finishes after the flip
        /// still updates the visible front.
        /// </summary>
        private void ShowPerCard(Transform transform, int card)
        {
            Transform showTrans = transform.Find("Show");
            Transform unshowTrans =transform.Find("UnShow");
            showTrans.gameObject.SetActive(false);
            unshowTrans.gameObject.SetActive(true);
            // The hundreds digit picks the huaSeZ sprite set and the remainder picks the value.
            // For example, card 312 gives huaSeZ 3 and valueZ 12.
            var huaSeZ = card / 100;
            var valueZ = card % 100;
            BResources.AsyncLoad<GameObject>("Prefabs/Poker/plist_puke_color_big_"+huaSeZ, (spr) =>
            {
                if (spr != null)
                {
                    showTrans.transform.Find("BigHua").GetComponent<Image>().sprite = spr.GetComponent<SpriteRenderer>().sprite; 
                    showTrans.transform.Find("BigHua").GetComponent<Image>().SetNativeSize();
                }
            });
            BResources.AsyncLoad<GameObject>("Prefabs/Poker/plist_puke_color_small_"+huaSeZ, (spr) =>
            {
                if (spr != null)
                {
                    showTrans.transform.Find("SmallHua").GetComponent<Image>().sprite = spr.GetComponent<SpriteRenderer>().sprite; 
                    showTrans.transform.Find("SmallHua").GetComponent<Image>().SetNativeSize();
                }
            });
            // When huaSeZ is 1 or 3 the value sprite comes from set 1, otherwise from set 0. Card
            // 312 therefore loads plist_puke_value_1_12.
            int type = 0;
            if (huaSeZ == 1 || huaSeZ == 3)
            {
                type = 1;
            }
            
            BResources.AsyncLoad<GameObject>("Prefabs/Poker/plist_puke_value_"+type+"_"+valueZ, (spr) =>
            {
                if (spr != null)
                {
                    showTrans.transform.Find("Value").GetComponent<Image>().sprite = spr.GetComponent<SpriteRenderer>().sprite; 
                    showTrans.transform.Find("Value").GetComponent<Image>().SetNativeSize();
                }
            });
            unshowTrans.gameObject.SetActive(true);
           
            unshowTrans.localScale = new Vector3(1,1,1);
            unshowTrans.DOScaleX(0, 0.1f).onComplete = () =>
            {
                showTrans.localScale = new Vector3(0,1,1);
                unshowTrans.gameObject.SetActive(false);
                showTrans.gameObject.SetActive(true);
                showTrans.DOScaleX(1, 0.1f).onComplete = () =>
                {
                    unshowTrans.localScale = new Vector3(1,1,1);
                    showTrans.localScale = new Vector3(1,1,1);
                    showTrans.gameObject.SetActive(true);
                    unshowTrans.gameObject.SetActive(false);
                };
            };
        }

        /// <summary>
        /// Clones the position's Gold or RedDiamond template under its Coins node. Each clone
        /// starts at this client's balance label for its own bets, or at the online counter for
        /// other players' bets. It moves to the template's position in 0.1 seconds and is then
        /// pushed by a random local offset. One coin is added for each 50,000 started: 120000 gives
        /// 120000/50000+1 = 3 coins, and 1000 gives 1. When both amounts are positive, the red
        /// diamond amount decides the start position and the count.
        /// </summary>
        IEnumerator OnShowCoins(long userId, int position, long gold, long reddiamond)
        {
            long count = 1;
            GameObject coinObj = null;
            Vector3 endPos = new Vector3(); //目标位置
            Vector3 startPos=new Vector3(); //起始位置
            if (userId == UserComponent.Instance.User.UserId)
            {
                if (gold > 0)
                {
                    startPos=this.txtGoldCoin.gameObject.transform.position;
                }

                if (reddiamond > 0)
                {
                    startPos=this.txtRedDiamond.gameObject.transform.position;
                }
            }
            else
            {
                startPos=this.OnlineCountTrans.gameObject.transform.position;
            }

            if (gold > 0)
            {
                count = gold/50000+1;
            }

            if (reddiamond > 0)
            {
                count = (reddiamond/50000+1);
            }
            
            for (int i = 0; i < count; i++)
            {
                if (gold > 0)
                {
                    endPos = this.SelfFourPersionTrans.transform.Find($"{position}/Coins/Gold").position;
                    
                    coinObj=GameObject.Instantiate(this.SelfFourPersionTrans.transform.Find($"{position}/Coins/Gold").gameObject);
                    coinObj.transform.SetParent(this.SelfFourPersionTrans.transform.Find($"{position}/Coins"));
                    coinObj.transform.position = startPos;
                    coinObj.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
                    coinObj.gameObject.SetActive(true);
                }

                if (reddiamond > 0)
                {
                    endPos = this.SelfFourPersionTrans.transform.Find($"{position}/Coins/RedDiamond").position;
                    
                    coinObj=GameObject.Instantiate(this.SelfFourPersionTrans.transform.Find($"{position}/Coins/RedDiamond").gameObject);
                    coinObj.transform.SetParent(this.SelfFourPersionTrans.transform.Find($"{position}/Coins"));
                    coinObj.transform.position = startPos;
                    coinObj.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
                    coinObj.gameObject.SetActive(true);
                }
                
                
                // The completion handler keeps this iteration's coin, so the random scatter lands
                // on the coin that made the move even when the next coin is created first.
                var movedCoin = coinObj;
                coinObj.transform.DOMove(endPos, 0.1f).SetEase(Ease.Linear).onComplete += () =>
                {
                    movedCoin.transform.localPosition=movedCoin.transform.localPosition+new Vector3(RandomHelper.RandomNumber(-70,70),RandomHelper.RandomNumber(-50,55),0);
                };
                // The 0.1 second wait matches the move time, so each coin lands before the next
                // one starts moving.
                yield return new WaitForSeconds(0.1f);
            }

            yield return new WaitForEndOfFrame();
        }
    }
}
