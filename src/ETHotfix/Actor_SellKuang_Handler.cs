/*
 * Stores each Actor_SellKuang message under Msg.SellKuang on the proto data listener server,
 * calling AddData for the key before SetData puts the message object itself there.
 */
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.UFlux;
using BDFramework.UI;
using ETModel;

namespace ETHotfix
{
    [MessageHandler]
    public class Actor_SellKuang_Handler : AMHandler<Actor_SellKuang>
    {
        protected override async ETTask Run(Session session, Actor_SellKuang message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.SellKuang);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.SellKuang, message);
            await ETTask.CompletedTask;
        }
    }
}
