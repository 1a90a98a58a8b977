/*
 * Seven handlers, two for blind box messages and five for the rich game, each store the incoming
 * message on the proto data listener server under its own Msg key. Each one calls AddData for the
 * key and then SetData with the message object, and none keeps state or reads any field of the
 * message.
 */
using System.Net.Mime;
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.UFlux;
using BDFramework.UI;
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// Actor_GetBlindBoxData goes to Msg.BlindBoxData; the key drops the Get that the message type
    /// carries.
    /// </summary>
    [MessageHandler]
    public class Actor_GetBlindBoxData_Handler : AMHandler<Actor_GetBlindBoxData>
    {
        protected override async ETTask Run(Session session, Actor_GetBlindBoxData message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.BlindBoxData);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.BlindBoxData, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Actor_GetBlindBoxReward is kept under Msg.BlindBoxReward, a key separate from the box data
    /// above.
    /// </summary>
    [MessageHandler]
    public class Actor_GetBlindBoxReward_Handler : AMHandler<Actor_GetBlindBoxReward>
    {
        protected override async ETTask Run(Session session, Actor_GetBlindBoxReward message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.BlindBoxReward);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.BlindBoxReward, message);
            await ETTask.CompletedTask;
        }
    }
    
    /// <summary>
    /// Rich game data is stored under Msg.RichGameDataGet, named like the message type without its
    /// Actor_ prefix.
    /// </summary>
    [MessageHandler]
    public class Actor_RichGameDataGet_Handler : AMHandler<Actor_RichGameDataGet>
    {
        protected override async ETTask Run(Session session, Actor_RichGameDataGet message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RichGameDataGet);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RichGameDataGet, message);
            await ETTask.CompletedTask;
        }
    }
    
    /// <summary>
    /// Actor_RichGameGetReward goes to Msg.RichGameGetReward.
    /// </summary>
    [MessageHandler]
    public class Actor_RichGameGetReward_Handler : AMHandler<Actor_RichGameGetReward>
    {
        protected override async ETTask Run(Session session, Actor_RichGameGetReward message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RichGameGetReward);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RichGameGetReward, message);
            await ETTask.CompletedTask;
        }
    }
    
    /// <summary>
    /// Actor_RichGameLockCard goes to Msg.RichGameLockCard, in the same AddData then SetData order.
    /// </summary>
    [MessageHandler]
    public class Actor_RichGameLockCard_Handler : AMHandler<Actor_RichGameLockCard>
    {
        protected override async ETTask Run(Session session, Actor_RichGameLockCard message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RichGameLockCard);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RichGameLockCard, message);
            await ETTask.CompletedTask;
        }
    }
    
    /// <summary>
    /// Actor_RichGameReGetCard is stored under Msg.RichGameReGetCard.
    /// </summary>
    [MessageHandler]
    public class Actor_RichGameReGetCard_Handler : AMHandler<Actor_RichGameReGetCard>
    {
        protected override async ETTask Run(Session session, Actor_RichGameReGetCard message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RichGameReGetCard);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RichGameReGetCard, message);
            await ETTask.CompletedTask;
        }
    }
    
    /// <summary>
    /// Actor_RichGameStart is stored under Msg.RichGameStart; like the others, Run finishes
    /// synchronously.
    /// </summary>
    [MessageHandler]
    public class Actor_RichGameStart_Handler : AMHandler<Actor_RichGameStart>
    {
        protected override async ETTask Run(Session session, Actor_RichGameStart message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RichGameStart);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RichGameStart, message);
            await ETTask.CompletedTask;
        }
    }
    
}
