/*
 * Drives the lobby's side menu window. Init wires each menu button either to opening another
 * window on the center or top layer, or to starting a match, and subscribes to red-point messages
 * that toggle notice badges. A coroutine started at the end of Init loops without end. While the
 * lobby view is current, it shows the plane child that matches the player's skin and fires a
 * decorative bullet from it every 0.2 seconds. The two match buttons set shared player and map
 * state, send a start request over the session, then move the main layer to the map view.
 */
using BDFramework;
using BDFramework.Configure;
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.ResourceMgr;
using BDFramework.ScreenView;
using BDFramework.UFlux;
using BDFramework.UI;
using BDFramework.UnitTest;
using DG.Tweening;
using Game;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ETHotfix
{
    /// <summary>
    ///大厅左侧
    /// </summary>
    [UIAttribute((int)WinEnum.Win_LobbyMenu, "Windows/UFlux/Lobby/Window_LobbyMenu")]
    public class Window_LobbyMenu : AWindow
    {
        /// <summary>
        /// Each field is bound to the child found at the given path. Init dereferences all of the
        /// buttons, so every path must resolve under the window's prefab.
        /// </summary>
        [TransformPath("TaskButton")]
        private Button btnTask;

        [TransformPath("ActivityButton")]
        private Button btnActivity;

        [TransformPath("ShopButton")]
        private Button btnShop;

        [TransformPath("MailButton")]
        private Button btnMail;

        [TransformPath("ExchangeButton")]
        private Button btnExchange;

        [TransformPath("JinBiButton")]
        private Button btnJinBi;

        [TransformPath("HongBaoButton")]
        private Button btnHongBao;

       
        [TransformPath("ChuangGuanButton")]
        private Button btnChuangGuan;

        [TransformPath("KeFuBtn")]
        private Button KeFuBtn;

        [TransformPath("Plane")]
        private Transform PlaneGo;
        

        bool IsBoss;

        public Window_LobbyMenu(string path)
            : base(path)
        {
        }

        public override async void Init()
        {
            base.Init();
            // Registers the ExchangeImg child of the red-packet button as novice step 3, with no
            // action attached.
            NoviceComponent.Instance.SetStepGameObjectAndAction(3, btnHongBao.transform.Find("ExchangeImg").gameObject, null);
            this.btnTask.onClick.AddListener(() =>
            {
                UIManager.Inst.ShowWindow(WinEnum.Win_Task,true, UILayer.Center);
            });
            this.btnActivity.onClick.AddListener(() =>
            {
                UIManager.Inst.ShowWindow(WinEnum.Win_Notice,true, UILayer.Center);
            });
            this.btnShop.onClick.AddListener(() =>
            {
                UIManager.Inst.ShowWindow(WinEnum.Win_Shop,true, UILayer.Center);
            });
            this.btnMail.onClick.AddListener(() =>
            {
                UIManager.Inst.ShowWindow(WinEnum.Win_Email,true, UILayer.Center);
            });
            this.btnExchange.onClick.AddListener(() =>
            {
                UIManager.Inst.ShowWindow(WinEnum.Win_Exchange, true, UILayer.Center);
                // Opening the exchange window also hides its badge locally, by sending the same
                // key_state string that server red-point messages use.
                OnRedPointCtrl("exchange_0");
            });
            this.btnJinBi.onClick.AddListener(OnJinBiClick);
            this.btnHongBao.onClick.AddListener(onHongBaoClick);
            this.btnChuangGuan.onClick.AddListener(onChuangGuanClick);
            KeFuBtn.onClick.AddListener(() =>
            {
                UIManager.Inst.ShowWindow(WinEnum.Win_Popout,true, UILayer.Top);
                // VIP levels up to 7 get one customer-service message and higher levels get
                // another. The message is sent to the popout window just after it is shown.
                if (UserComponent.Instance.User.VIP <= 7)
                {
                    UIManager.Inst.SendMessage(WinEnum.Win_Popout, new UIMessageData(WinMsg.CustomMessage, "如有疑问请联系客服\n<color=red>QQ：10000001或10000002</color>\n工作时间：周一至周五10:00-17:30\n非工作时间可留言咨询。"));
                }
                else
                {
                    UIManager.Inst.SendMessage(WinEnum.Win_Popout, new UIMessageData(WinMsg.CustomMessage, "尊贵的VIP用户, 您的VIP专属客服：\n<color=red>微信号：10000003</color>\n工作时间：周一至周五10:00-17:30\n非工作时间可留言咨询。"));
                }
            });

          

            // Server red-point messages go through OnRedPointCtrl, the same handler the exchange
            // button calls directly.
            DataListenerTools.AddListener(DataListenerComponent.Instance.CustomDataListenerServer,Msg.RedPoint, OnRedPointCtrl);

           
           
            // Started last, so all bound fields and listeners are in place before the first pass.
            IEnumeratorTool.StartCoroutine(OnShootBullet());
        }


        private IEnumerator OnShootBullet()
        {          
            while (true)
            {
                // Outside the lobby view nothing is spawned, and the loop polls once a second.
                if (ScreenViewManager.Inst.MainLayer.CheckCurrentView(ScreenViewEnum.Lobby))
                {
                    GameObject onShootPlane = null;
                    // Only the child named "Plane" followed by the current SkinId stays active. If
                    // no child matches, onShootPlane stays null and the loop waits a second before
                    // checking again, so a skin change is picked up on a later pass.
                    for (int i = PlaneGo.transform.childCount - 1; i >= 0; i--)
                    {
                        GameObject child = PlaneGo.transform.GetChild(i).gameObject;
                        if (child.name!= "Plane" + Game.Scene.GetComponent<PlayerComponent>().SkinId)
                        {
                            child.gameObject.SetActive(false);
                        }
                        else
                        {
                            child.gameObject.SetActive(true);
                            onShootPlane = child;
                        }
                    }
                    if (onShootPlane == null)
                    {
                        yield return new WaitForSeconds(1f);
                        continue;
                    }
                    Transform bullet = onShootPlane.transform.Find("baseBullet");
                    // The travel height scales with the screen's height-to-width ratio. For
                    // example, a 2340x1080 screen gives 2.1667 / 1.7787 ≈ 1.218, so the clone
                    // rises to about y = 426 instead of 350.
                    float rate = (float)Screen.height / (float)Screen.width / 1.7786666f;
                    // The clone is placed under the same parent as baseBullet, which is left in
                    // place as the template for every shot.
                    Transform newbullet = UnityEngine.Object.Instantiate(bullet, bullet.parent);
                    newbullet.transform.localPosition = new Vector3(0, 85, 0);
                    newbullet.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    // The hit effect stays hidden and the image stays opaque during the 0.5 second
                    // flight. On arrival the two are swapped, so only the effect shows.
                    newbullet.transform.Find("wang").gameObject.SetActive(false);
                    newbullet.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                    newbullet.gameObject.SetActive(true);
                    newbullet.transform.DOLocalMoveY(350 * rate, 0.5f).SetEase(Ease.Linear).onComplete = () =>
                    {
                        newbullet.GetComponent<Image>().color = new Color(1, 1, 1, 0);
                        newbullet.transform.Find("wang").gameObject.SetActive(true);
                        // Skins 1001 to 1003 play the "animation" clip, and every other skin plays
                        // "wang1". In both cases the clone is destroyed only when the Spine clip
                        // completes.
                        switch (Game.Scene.GetComponent<PlayerComponent>().SkinId)
                        {
                            case "1001":
                            case "1002":
                            case "1003":
                                newbullet.transform.Find("wang").GetComponent<SkeletonGraphic>()
                                    .AnimationState.SetAnimation(0, "animation", false).Complete += (p =>
                                {
                                    UnityEngine.Object.Destroy(newbullet.gameObject);

                                });
                                break;
                            default:
                               
                                newbullet.transform.Find("wang").GetComponent<SkeletonGraphic>()
                                    .AnimationState.SetAnimation(0, "wang1", false).Complete += (p =>
                                    {
                                        UnityEngine.Object.Destroy(newbullet.gameObject);

                                    });
                                break;
                        }

                    };
                    // A 0.2 second wait means about five clones are in flight or animating at
                    // once.
                    yield return new WaitForSeconds(0.2f);
                }
                else
                {
                    yield return new WaitForSeconds(1f);
                }
            }
        }


        private void OnRedPointCtrl(object obj)
        {
            // Expects "key_state", for example "mail_1", which splits into mail and 1 and turns
            // the mail badge on. Input without exactly one underscore is ignored. A non-numeric
            // state makes int.Parse throw. Any state other than 1 hides the badge.
            string[] arr = obj.ToString().Split('_');
            if (arr.Length == 2)
            {
                bool isState = int.Parse(arr[1]) == 1;
                switch (arr[0])
                {
                    case "task":
                        btnTask.transform.Find("TipsNotice").gameObject.SetActive(isState);
                        break;
                    // The online and sign keys are accepted but change nothing, and unknown keys
                    // fall through silently.
                    case "online":
                        
                        break;
                    case "mail":
                        btnMail.transform.Find("TipsNotice").gameObject.SetActive(isState);
                        break;
                    case "exchange":
                        btnExchange.transform.Find("TipsNotice").gameObject.SetActive(isState);
                        break;
                    case "sign":
                      
                        break;
                }
            }
        }


        private void onChuangGuanClick()
        {
            // This button only shows a floating tip and starts no match.
            FlyingComponent.Instance.ShowTips("敬请期待");
        }

        private void onHongBaoClick()
        {

            // Clicks are ignored until UserComponent reports that the game has started.
            if (!UserComponent.Instance.IsGameStart)
            {
                return;
            }
            // Both the player count and CurrentMapId are set before the request is sent and before
            // navigation. This two-player match uses map type 2.
            UserComponent.Instance.PlayerTotalCount = 2;
            SessionComponent.Instance.Session.Send(new Actor_StartMapRefresh() { MapType = 2, MaxCount = 2 });//请求匹配2人
            MapHelper.CurrentMapId = 2;
            ScreenViewManager.Inst.MainLayer.BeginNavTo(ScreenViewEnum.Map);
            try
            {
                // The platform call comes after navigation, and any exception from it is
                // swallowed, so a failure there does not undo the match start.
                LoginHelper.CallJavaFunc("onStarGame");
            }
            catch (Exception) { }
        }

        private void OnJinBiClick()
        {
            if (!UserComponent.Instance.IsGameStart)
            {
                return;
            }
            // Entry needs VIP 3 or higher. Lower levels get a tip and no request is sent.
            if(UserComponent.Instance.User.VIP < 3)
            {
                FlyingComponent.Instance.ShowTips("VIP3才可以进入贵宾场哦~");
                return;
            }
            // Same flow as the red-packet button but for a single player, and it makes no platform
            // call.
            UserComponent.Instance.PlayerTotalCount = 1;
            SessionComponent.Instance.Session.Send(new Actor_StartMapRefresh() { MapType = 2, MaxCount = 1 });//请求匹配一人
            MapHelper.CurrentMapId = 2;
            ScreenViewManager.Inst.MainLayer.BeginNavTo(ScreenViewEnum.Map);
        }

        /// <summary>
        /// 打开
        /// </summary>
        public override async void Open()
        {
            // Opening adds no behaviour beyond the base window.
            base.Open();
        }
    }
}
