/*
 * Handles Actor_SetRealName_NTT by storing the message under Msg.SetRealName on the proto data
 * listener server.
 */
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.UFlux;
using ETModel;

namespace ETHotfix
{
    [MessageHandler]
    public class Actor_SetRealName_Handler : AMHandler<Actor_SetRealName_NTT>
    {
        protected override async ETTask Run(Session session, Actor_SetRealName_NTT message)
        {
            // Both calls below go to the same server, read once into dc.
            var dc = DataListenerComponent.Instance.ProtoDataListenerServer;
            DataListenerTools.AddData(dc, Msg.SetRealName);
            DataListenerTools.SetData(dc, Msg.SetRealName, message);
            
            await ETTask.CompletedTask;
        }
    }
}
