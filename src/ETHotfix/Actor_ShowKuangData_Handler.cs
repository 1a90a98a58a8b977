/*
 * Stores each Actor_ShowKuangData message under Msg.KuangData on the proto data listener server;
 * the handler keeps no state and changes nothing else.
 */
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.UFlux;
using BDFramework.UI;
using ETHotfix.GM;
using ETModel;

namespace ETHotfix
{
    [MessageHandler]
    public class Actor_ShowKuangData_Handler : AMHandler<Actor_ShowKuangData>
    {
        protected override async ETTask Run(Session session, Actor_ShowKuangData message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.KuangData);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.KuangData, message);
            // No real asynchronous work; Run completes before returning.
            await ETTask.CompletedTask;
        }
    }
}
