/*
 * Stores each Actor_TreasureReward message under Msg.Treasure on the proto data listener server,
 * passing the message object to SetData as received.
 */
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.UFlux;
using BDFramework.UI;
using ETModel;

namespace ETHotfix
{
    [MessageHandler]
    public class Actor_TreasureReward_Handler : AMHandler<Actor_TreasureReward>
    {
        protected override async ETTask Run(Session session, Actor_TreasureReward message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.Treasure);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.Treasure, message);
            await ETTask.CompletedTask;
        }
    }
}
