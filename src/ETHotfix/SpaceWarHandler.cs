/*
 * Relays eight space war messages from the server into the proto data listener server, one Msg key
 * per message type, named like the type without its Actor_ prefix. Each handler calls AddData for
 * its key and then SetData with the received message, keeps no state and returns without real
 * asynchronous work. A new message of this kind needs its own handler class of this shape with its
 * own key.
 */
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.UFlux;
using BDFramework.UI;
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// Actor_EnterSpaceWar goes to Msg.EnterSpaceWar; no scene or UI state is changed here.
    /// </summary>
    [MessageHandler]
    public class Actor_EnterSpaceWar_Handler : AMHandler<Actor_EnterSpaceWar>
    {
        protected override async ETTask Run(Session session, Actor_EnterSpaceWar message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.EnterSpaceWar);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.EnterSpaceWar, message);
            await ETTask.CompletedTask;
        }
    }
    
    /// <summary>
    /// Actor_LeaveSpaceWar has its own key, Msg.LeaveSpaceWar, so enter and leave messages are
    /// stored apart.
    /// </summary>
    [MessageHandler]
    public class Actor_LeaveSpaceWar_Handler : AMHandler<Actor_LeaveSpaceWar>
    {
        protected override async ETTask Run(Session session, Actor_LeaveSpaceWar message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.LeaveSpaceWar);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.LeaveSpaceWar, message);
            await ETTask.CompletedTask;
        }
    }
    
    /// <summary>
    /// Actor_SpaceWarBetAction is stored under Msg.SpaceWarBetAction, with AddData before SetData
    /// as in every handler here.
    /// </summary>
    [MessageHandler]
    public class Actor_SpaceWarBetAction_Handler : AMHandler<Actor_SpaceWarBetAction>
    {
        protected override async ETTask Run(Session session, Actor_SpaceWarBetAction message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.SpaceWarBetAction);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.SpaceWarBetAction, message);
            await ETTask.CompletedTask;
        }
    }
    
    /// <summary>
    /// Actor_SpaceWarDealAction goes to Msg.SpaceWarDealAction; the handler does not read any field
    /// of the message.
    /// </summary>
    [MessageHandler]
    public class Actor_SpaceWarDealAction_Handler : AMHandler<Actor_SpaceWarDealAction>
    {
        protected override async ETTask Run(Session session, Actor_SpaceWarDealAction message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.SpaceWarDealAction);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.SpaceWarDealAction, message);
            await ETTask.CompletedTask;
        }
    }
    
    /// <summary>
    /// Actor_SpaceWarReadyAction goes to Msg.SpaceWarReadyAction on the proto server, not the
    /// custom one.
    /// </summary>
    [MessageHandler]
    public class Actor_SpaceWarReadyAction_Handler : AMHandler<Actor_SpaceWarReadyAction>
    {
        protected override async ETTask Run(Session session, Actor_SpaceWarReadyAction message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.SpaceWarReadyAction);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.SpaceWarReadyAction, message);
            await ETTask.CompletedTask;
        }
    }
    
    /// <summary>
    /// Actor_SpaceWarRecords is stored as a whole under Msg.SpaceWarRecords; the handler does not
    /// inspect or merge records.
    /// </summary>
    [MessageHandler]
    public class Actor_SpaceWarRecords_Handler : AMHandler<Actor_SpaceWarRecords>
    {
        protected override async ETTask Run(Session session, Actor_SpaceWarRecords message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.SpaceWarRecords);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.SpaceWarRecords, message);
            await ETTask.CompletedTask;
        }
    }
    
    /// <summary>
    /// Actor_SpaceWarSettlementAction is stored under Msg.SpaceWarSettlementAction, with the
    /// message object passed straight to SetData.
    /// </summary>
    [MessageHandler]
    public class Actor_SpaceWarSettlementAction_Handler : AMHandler<Actor_SpaceWarSettlementAction>
    {
        protected override async ETTask Run(Session session, Actor_SpaceWarSettlementAction message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.SpaceWarSettlementAction);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.SpaceWarSettlementAction, message);
            await ETTask.CompletedTask;
        }
    }
    
    /// <summary>
    /// Actor_SpaceWarStand goes to Msg.SpaceWarStand.
    /// </summary>
    [MessageHandler]
    public class Actor_SpaceWarStand_Handler : AMHandler<Actor_SpaceWarStand>
    {
        protected override async ETTask Run(Session session, Actor_SpaceWarStand message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.SpaceWarStand);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.SpaceWarStand, message);
            await ETTask.CompletedTask;
        }
    }
    
    /// <summary>
    /// Actor_SpaceWarStateChange goes to Msg.SpaceWarStateChange; the await on a completed task
    /// returns at once.
    /// </summary>
    [MessageHandler]
    public class Actor_SpaceWarStateChange_Handler : AMHandler<Actor_SpaceWarStateChange>
    {
        protected override async ETTask Run(Session session, Actor_SpaceWarStateChange message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.SpaceWarStateChange);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.SpaceWarStateChange, message);
            await ETTask.CompletedTask;
        }
    }
}
