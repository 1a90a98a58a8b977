/*
 * Passes each Actor_UseItem message to the proto data listener server under Msg.UseItem; it does
 * not change BagComponent counts itself.
 */
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.UFlux;
using BDFramework.UI;
using ETModel;

namespace ETHotfix
{
    [MessageHandler]
    public class Actor_UseItem_Handler : AMHandler<Actor_UseItem>
    {
        protected override async ETTask Run(Session session, Actor_UseItem message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.UseItem);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.UseItem, message);
            await ETTask.CompletedTask;
        }
    }
}
