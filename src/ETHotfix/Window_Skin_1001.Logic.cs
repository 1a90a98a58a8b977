/*
 * Purchase window for skin 1001. Opening it requests the user's skins, and the reply updates
 * SkinComponent, the player's current skin id and the expiry text. The buy button looks up this
 * skin's charge entry and hands it to the pay window. Closing also shows the next window waiting
 * in NoviceComponent's queue, if there is one.
 */
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.UFlux;
using BDFramework.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ETHotfix
{
    [UIAttribute(WinEnum.Win_Skin1001, "Windows/UFlux/Skin/Window_Skin_1001")]
    public partial class Window_Skin_1001: AWindow
    {
        public Window_Skin_1001(string path) : base(path)
        {
        }
        public override void Init()
        {
            base.Init();

            this.BtnClose.onClick.AddListener(() =>
            {
                this.Close();
                // Each close dequeues only one window, so queued windows appear one at a time as
                // each is closed.
                if (NoviceComponent.Instance.FirPoputUpQueue.Count>0)
                {
                    var nextWin = NoviceComponent.Instance.FirPoputUpQueue.Dequeue();
                    UIManager.Inst.ShowWindow(nextWin);
                }
            });
            
            BuyButton.onClick.AddListener(() =>
            {
                var model = ChargeComponent.Instance.GameChargeModel.data.Find(p=>p.Id== ChargeComponent.Instance.Skin1001ChargeId);
                // If no charge entry matches Skin1001ChargeId, the pay window is not opened.
                if (model == null) {
                    return;
                }
                UIManager.Inst.ShowWindow(WinEnum.Win_Pay);
                var messageData = new UIMessageData(WinMsg.ShowPayInfo, model);
                UIManager.Inst.SendMessage(WinEnum.Win_Pay, messageData);
            });
            
            
            DataListenerComponent.Instance.ProtoDataListenerServer.AddListener<Actor_GetUserSkin>(Msg.GetUserSkin,OnGetUserSkinResp);

        }

        private void OnGetUserSkinResp(Actor_GetUserSkin obj)
        {
            SkinComponent.Instance.UserSkins = obj.UserSkinDatas;
            // A CurrentSkinId of 0 is stored as the empty id, the value Window_Skin uses for its
            // default entry.
            if (obj.CurrentSkinId == 0)
            {
                Game.Scene.GetComponent<PlayerComponent>().SetSkinId("");
            }
            else
            {
                Game.Scene.GetComponent<PlayerComponent>().SetSkinId(obj.CurrentSkinId.ToString());
            }
            // The default text covers the not-owned case. Any entry for skin 1001 overwrites it,
            // and with duplicates the last one wins.
            this.CurrentTimeText.text = "重复购买时间将叠加，当前到期时间：暂未购买该皮肤";
            foreach (var userSkinData in SkinComponent.Instance.UserSkins)
            {
                if (userSkinData.SkinId==1001)
                {
                    this.CurrentTimeText.text = "重复购买时间将叠加，当前到期时间："+userSkinData.ExpireTime;
                }
            }
            
            
        }


        public override void Open()
        {
            base.Open();

            SessionComponent.Instance.Session.Send(new Actor_GetUserSkin());
        }
    }
}
