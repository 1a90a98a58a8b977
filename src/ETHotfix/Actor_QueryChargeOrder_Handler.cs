/*
 * Receives Actor_QueryChargeOrder from the server and stores the message under
 * Msg.QueryChargeOrder on the proto data listener server for whoever listens on that key.
 */
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.UFlux;
using BDFramework.UI;
using ETModel;

namespace ETHotfix
{
    [MessageHandler]
    public class Actor_QueryChargeOrder_Handler : AMHandler<Actor_QueryChargeOrder>
    {
        protected override async ETTask Run(Session session, Actor_QueryChargeOrder message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.QueryChargeOrder);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.QueryChargeOrder, message);
            // Run does all its work synchronously; this await returns at once.
            await ETTask.CompletedTask;
        }
    }
}
