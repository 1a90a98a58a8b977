/*
 * Three handlers copy treasure loot messages from the server onto the proto data listener server,
 * each under its own Msg key, calling AddData for the key before SetData with the message.
 */
using BDFramework.DataListener;
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// Actor_JoinTreasureLoot goes to Msg.JoinTreasureLoot.
    /// </summary>
    [MessageHandler]
    public class Actor_JoinTreasureLoot_Handler : AMHandler<Actor_JoinTreasureLoot>
    {
        protected override async ETTask Run(Session session, Actor_JoinTreasureLoot message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.JoinTreasureLoot);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.JoinTreasureLoot, message);
            await ETTask.CompletedTask;
        }
    }
    
    /// <summary>
    /// Actor_TreasureLootData goes to Msg.TreasureLootData, a key separate from the history key
    /// below.
    /// </summary>
    [MessageHandler]
    public class Actor_TreasureLootData_Handler : AMHandler<Actor_TreasureLootData>
    {
        protected override async ETTask Run(Session session, Actor_TreasureLootData message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.TreasureLootData);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.TreasureLootData, message);
            await ETTask.CompletedTask;
        }
    }
    
    /// <summary>
    /// Actor_TreasureLootHistoryData is stored under Msg.TreasureLootHistoryData as received.
    /// </summary>
    [MessageHandler]
    public class Actor_TreasureLootHistoryData_Handler : AMHandler<Actor_TreasureLootHistoryData>
    {
        protected override async ETTask Run(Session session, Actor_TreasureLootHistoryData message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.TreasureLootHistoryData);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.TreasureLootHistoryData, message);
            await ETTask.CompletedTask;
        }
    }
}
