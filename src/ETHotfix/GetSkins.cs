/*
 * Handles two skin messages: the skin list is stored under Msg.GetUserSkin on the proto data
 * listener server, while an equip reply only shows its Message text as a tip.
 */
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.UFlux;
using BDFramework.UI;
using ETModel;

namespace ETHotfix
{
    [MessageHandler]
    public class Actor_GetUserSkin_Handler : AMHandler<Actor_GetUserSkin>
    {
        protected override async ETTask Run(Session session, Actor_GetUserSkin message)
        {
            DataListenerService dc = DataListenerComponent.Instance.ProtoDataListenerServer;
            DataListenerTools.AddData(dc, Msg.GetUserSkin);
            DataListenerTools.SetData(dc, Msg.GetUserSkin, message);
            await ETTask.CompletedTask;
        }
    }
    
    [MessageHandler]
    public class Actor_PlayerSkinEquip_Handler : AMHandler<Actor_PlayerSkinEquip>
    {
        protected override async ETTask Run(Session session, Actor_PlayerSkinEquip message)
        {
            // A null or empty Message shows nothing, and no data key is set for equip replies.
            if (!string.IsNullOrEmpty(message.Message))
            {
                FlyingComponent.Instance.ShowTips(message.Message);   
            }
            await ETTask.CompletedTask;
        }
    }
}
