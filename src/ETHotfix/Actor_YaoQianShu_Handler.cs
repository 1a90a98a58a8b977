/*
 * Stores each Actor_YaoQianShuReward message under Msg.YaoQianShu on the proto data listener
 * server, calling AddData for the key before SetData with the message.
 */
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.UFlux;
using BDFramework.UI;
using ETModel;

namespace ETHotfix
{
    [MessageHandler]
    public class Actor_YaoQianShu_Handler : AMHandler<Actor_YaoQianShuReward>
    {
        protected override async ETTask Run(Session session, Actor_YaoQianShuReward message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.YaoQianShu);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.YaoQianShu, message);
            // Nothing is awaited besides an already finished task.
            await ETTask.CompletedTask;
        }
    }
}
