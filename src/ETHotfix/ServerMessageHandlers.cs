/*
 * Puts each listed server message where the client's data listeners can read it by key. Every
 * class is marked MessageHandler and derives from AMHandler of its message type, and its Run takes
 * the session and the message. Each Run registers a key on a listener service and then sets the
 * data under that key. Most handlers use the shared ProtoDataListenerServer of
 * DataListenerComponent.Instance and store the whole message. The bag and mail handlers store a
 * single list taken from the message. Four handlers use named services of their own, and the
 * cannon-multiple handler also refills MapHelper first.
 */
using System.Collections.Generic;
using BDFramework.DataListener;
using ETModel;

namespace ETHotfix
{
    // Server messages that are listened to but had no handler. Each one registers its key, then stores the
    // payload the listeners cast to: the message itself, or the list or named service noted on the handler.

    /// <summary>
    /// Forwards a hit result, keyed by Msg.AttackMonster.
    /// </summary>
    [MessageHandler]
    public class Actor_AttackMonster_Handler : AMHandler<Actor_AttackMonster>
    {
        /// <summary>
        /// Run ignores the session and sends nothing back; its only effect is to put the message
        /// into the listener service.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_AttackMonster message)
        {
            // AddData runs on every message of this kind, not just the first, so the key is
            // registered again right before each SetData below; the file keeps this order of the
            // two calls for every handler.
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AttackMonster);
            // The whole Actor_AttackMonster is stored, so a listener of Msg.AttackMonster casts
            // the data to that type; storing one of its fields instead would break that cast.
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AttackMonster, message);
            // Awaits a task that is already complete, so Run does no other asynchronous work
            // beyond the two listener calls.
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards a plane that enters, keyed by Msg.NewPlane.
    /// </summary>
    [MessageHandler]
    public class Actor_NewPlane_Handler : AMHandler<Actor_NewPlane>
    {
        /// <summary>
        /// The same two steps as the hit result, under the key for one plane entering; the session
        /// goes unused here as well.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_NewPlane message)
        {
            // Both handlers here read DataListenerComponent.Instance, so that component has to be
            // in place before these messages are handled.
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.NewPlane);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.NewPlane, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the start of a wave of planes, keyed by Msg.NewPlaneGroup.
    /// </summary>
    [MessageHandler]
    public class Actor_NewPlaneGroup_Handler : AMHandler<Actor_NewPlaneGroup>
    {
        /// <summary>
        /// Msg.NewPlaneGroup is a key of its own, apart from Msg.NewPlane, so a listener of single
        /// planes is not reached by the start of a wave, and the other way round.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_NewPlaneGroup message)
        {
            // Both calls name the same service and key; changing one of them alone would set data
            // under a key that this handler never added.
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.NewPlaneGroup);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.NewPlaneGroup, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards a plane that flew off or died, keyed by Msg.PlaneOutOrDie.
    /// </summary>
    [MessageHandler]
    public class Actor_PlaneOutOrDie_Handler : AMHandler<Actor_PlaneOutOrDie>
    {
        /// <summary>
        /// One message covers both ends of a plane, flown off or killed; the handler does not tell
        /// them apart, so a listener of Msg.PlaneOutOrDie has to read which one it was from the
        /// message.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_PlaneOutOrDie message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.PlaneOutOrDie);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.PlaneOutOrDie, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the clearing of every plane, keyed by Msg.PlaneClear.
    /// </summary>
    [MessageHandler]
    public class Actor_PlaneClear_Handler : AMHandler<Actor_PlaneClear>
    {
        /// <summary>
        /// The clearing of every plane has its own key, separate from Msg.PlaneOutOrDie, so code
        /// that drops planes one by one must also listen to Msg.PlaneClear to catch a full clear.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_PlaneClear message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.PlaneClear);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.PlaneClear, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the treasure-bowl kill, keyed by Msg.JuBaoPen.
    /// </summary>
    [MessageHandler]
    public class Actor_JuBaoPenDeath_Handler : AMHandler<Actor_JuBaoPenDeath>
    {
        /// <summary>
        /// The key is Msg.JuBaoPen, which does not follow the message name Actor_JuBaoPenDeath, so
        /// a listener has to subscribe by the key, not by the message type.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_JuBaoPenDeath message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.JuBaoPen);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.JuBaoPen, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards a player's skill change, keyed by Msg.AyncSkill.
    /// </summary>
    [MessageHandler]
    public class Actor_AyncSkill_Handler : AMHandler<Actor_AyncSkill>
    {
        /// <summary>
        /// The message is stored as it came; which player the skill change belongs to is left for
        /// the listener to read from it.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_AyncSkill message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AyncSkill);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AyncSkill, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards a player's position, keyed by Msg.AyncLocation.
    /// </summary>
    [MessageHandler]
    public class Actor_AyncLocation_Handler : AMHandler<Actor_AyncLocation>
    {
        /// <summary>
        /// Each position update runs both calls in full, so the key is registered again on every
        /// update before the data is set.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_AyncLocation message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AyncLocation);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AyncLocation, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards a player's state, keyed by Msg.AyncUserInfo.
    /// </summary>
    [MessageHandler]
    public class Actor_AyncUserInfo_Handler : AMHandler<Actor_AyncUserInfo>
    {
        /// <summary>
        /// Keyed by Msg.AyncUserInfo; like the skill and position handlers, it leaves the sorting
        /// of players to the listener.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_AyncUserInfo message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AyncUserInfo);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AyncUserInfo, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the equip result, keyed by Msg.EquipCannonMultiple.
    /// </summary>
    [MessageHandler]
    public class Actor_CannonMultipleEquip_Handler : AMHandler<Actor_CannonMultipleEquip>
    {
        /// <summary>
        /// The key is Msg.EquipCannonMultiple, in a different word order from the message. This
        /// handler leaves MapHelper.CannonMultipleInfos as it is, so the IsEquip flags there change
        /// only if a listener updates them.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_CannonMultipleEquip message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.EquipCannonMultiple);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.EquipCannonMultiple, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the unlock result, keyed by Msg.UnLockCannonMultiple.
    /// </summary>
    [MessageHandler]
    public class Actor_CannonMultipleUnLock_Handler : AMHandler<Actor_CannonMultipleUnLock>
    {
        /// <summary>
        /// Like the equip result, it does not touch MapHelper. Until a listener sets IsUnLock in
        /// place, CannonMultipleMaxUnloCkInfo keeps answering from the flags of the last full list.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_CannonMultipleUnLock message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.UnLockCannonMultiple);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.UnLockCannonMultiple, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the cannon unlock progress, keyed by Msg.PaoTaiUnLockInfo.
    /// </summary>
    [MessageHandler]
    public class Actor_PaoTaiUnLockPercent_Handler : AMHandler<Actor_PaoTaiUnLockPercent>
    {
        /// <summary>
        /// The message name speaks of a percent, but the key is Msg.PaoTaiUnLockInfo; listeners
        /// look for that key.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_PaoTaiUnLockPercent message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.PaoTaiUnLockInfo);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.PaoTaiUnLockInfo, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the boss-help result, keyed by Msg.GameBossHelp.
    /// </summary>
    [MessageHandler]
    public class Actor_GameBossHelp_Handler : AMHandler<Actor_GameBossHelp>
    {
        /// <summary>
        /// The boss-help result goes to the shared service under Msg.GameBossHelp, with no change
        /// to the message.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_GameBossHelp message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.GameBossHelp);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.GameBossHelp, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the boss damage rank, keyed by Msg.Rank.
    /// </summary>
    [MessageHandler]
    public class Actor_GetRank_Handler : AMHandler<Actor_GetRank>
    {
        /// <summary>
        /// The rank is stored as the whole message under Msg.Rank, and any ordering of the entries
        /// is left to the listener.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_GetRank message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.Rank);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.Rank, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards a system notice, keyed by Msg.GlobalMessage.
    /// </summary>
    [MessageHandler]
    public class Actor_GlobalMessage_Handler : AMHandler<Actor_GlobalMessage>
    {
        /// <summary>
        /// A system notice is stored the same way, so showing it as a tip or text is up to
        /// whichever listener reads Msg.GlobalMessage.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_GlobalMessage message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.GlobalMessage);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.GlobalMessage, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the login reward, keyed by Msg.LoginReward.
    /// </summary>
    [MessageHandler]
    public class Actor_GetLoginReward_Handler : AMHandler<Actor_GetLoginReward>
    {
        /// <summary>
        /// The login reward message is stored as is, and nothing here adds the reward to the bag or
        /// gold.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_GetLoginReward message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.LoginReward);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.LoginReward, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the new-player activity, keyed by Msg.GetNewUserActivity.
    /// </summary>
    [MessageHandler]
    public class Actor_GetNewUserActivity_Handler : AMHandler<Actor_GetNewUserActivity>
    {
        /// <summary>
        /// The activity data and its reward notice use two keys, Msg.GetNewUserActivity here and
        /// Msg.NewUserActivityRewardNotify below, so one listener does not receive both.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_GetNewUserActivity message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.GetNewUserActivity);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.GetNewUserActivity, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the new-player reward notice, keyed by Msg.NewUserActivityRewardNotify.
    /// </summary>
    [MessageHandler]
    public class Actor_NewUserActivityRewardNotify_Handler : AMHandler<Actor_NewUserActivityRewardNotify>
    {
        /// <summary>
        /// The reward notice under Msg.NewUserActivityRewardNotify is kept apart from the activity
        /// data under Msg.GetNewUserActivity.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_NewUserActivityRewardNotify message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.NewUserActivityRewardNotify);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.NewUserActivityRewardNotify, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the red-packet progress, keyed by Msg.RedPocketProgress.
    /// </summary>
    [MessageHandler]
    public class Actor_GetRedPocketProgress_Handler : AMHandler<Actor_GetRedPocketProgress>
    {
        /// <summary>
        /// The red-packet progress and the shot-count progress below have separate keys,
        /// Msg.RedPocketProgress and Msg.RedPocketProgressEx, even though their names differ only
        /// by the Ex ending.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_GetRedPocketProgress message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RedPocketProgress);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RedPocketProgress, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the shot-count progress, keyed by Msg.RedPocketProgressEx.
    /// </summary>
    [MessageHandler]
    public class Actor_GetRedPocketProgressEx_Handler : AMHandler<Actor_GetRedPocketProgressEx>
    {
        /// <summary>
        /// A listener of Msg.RedPocketProgress is not reached by this handler; it sets only
        /// Msg.RedPocketProgressEx.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_GetRedPocketProgressEx message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RedPocketProgressEx);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RedPocketProgressEx, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the server configuration, keyed by Msg.Actor_GetServerConfig.
    /// </summary>
    [MessageHandler]
    public class Actor_GetServerConfig_Handler : AMHandler<Actor_GetServerConfig>
    {
        /// <summary>
        /// This key keeps the Actor_ prefix, Msg.Actor_GetServerConfig, unlike the other keys here,
        /// so look it up by that exact name.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_GetServerConfig message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.Actor_GetServerConfig);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.Actor_GetServerConfig, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the charge details, keyed by Msg.UserChargeDetails.
    /// </summary>
    [MessageHandler]
    public class Actor_GetUserChargeDetails_Handler : AMHandler<Actor_GetUserChargeDetails>
    {
        /// <summary>
        /// The charge details are stored whole under Msg.UserChargeDetails, with no check of their
        /// content.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_GetUserChargeDetails message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.UserChargeDetails);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.UserChargeDetails, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the exchange catalogue, keyed by Msg.AllExchangeInfo.
    /// </summary>
    [MessageHandler]
    public class Actor_ExchangeInfo_Handler : AMHandler<Actor_ExchangeInfo>
    {
        /// <summary>
        /// The catalogue goes under Msg.AllExchangeInfo and a single exchange result under
        /// Msg.ExchangeItem, so a window that shows both has to listen to both keys.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_ExchangeInfo message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AllExchangeInfo);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AllExchangeInfo, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the exchange result, keyed by Msg.ExchangeItem.
    /// </summary>
    [MessageHandler]
    public class Actor_ExchangeItem_Handler : AMHandler<Actor_ExchangeItem>
    {
        /// <summary>
        /// Stores the result of one exchange under Msg.ExchangeItem, apart from the catalogue.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_ExchangeItem message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.ExchangeItem);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.ExchangeItem, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the Alipay binding result, keyed by Msg.AlipayDataSet.
    /// </summary>
    [MessageHandler]
    public class Actor_AlipayDataSet_Handler : AMHandler<Actor_AlipayDataSet>
    {
        /// <summary>
        /// The binding result is stored as the whole message under Msg.AlipayDataSet; the handler
        /// itself shows nothing.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_AlipayDataSet message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AlipayDataSet);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AlipayDataSet, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the task list, keyed by Msg.Task.
    /// </summary>
    [MessageHandler]
    public class Actor_GetUserTask_Handler : AMHandler<Actor_GetUserTask>
    {
        /// <summary>
        /// The task list goes under Msg.Task, while the single reward result, the claim-all result
        /// and the liveness box result below each have their own key.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_GetUserTask message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.Task);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.Task, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards a task reward result, keyed by Msg.FinishTask.
    /// </summary>
    [MessageHandler]
    public class Actor_FinishTask_Handler : AMHandler<Actor_FinishTask>
    {
        /// <summary>
        /// One task's reward result goes under Msg.FinishTask, separate from the task list under
        /// Msg.Task.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_FinishTask message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.FinishTask);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.FinishTask, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the claim-all result, keyed by Msg.OnekeyGetTaskReward.
    /// </summary>
    [MessageHandler]
    public class Actor_OnkeyGetTaskReward_Handler : AMHandler<Actor_OnkeyGetTaskReward>
    {
        /// <summary>
        /// The message type is spelled Onkey, but the key is spelled Msg.OnekeyGetTaskReward;
        /// listeners need the key's spelling.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_OnkeyGetTaskReward message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.OnekeyGetTaskReward);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.OnekeyGetTaskReward, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the liveness box result, keyed by Msg.GetLivenessReward.
    /// </summary>
    [MessageHandler]
    public class Actor_GetLivenessReward_Handler : AMHandler<Actor_GetLivenessReward>
    {
        /// <summary>
        /// The liveness box result goes under Msg.GetLivenessReward and is not merged with the task
        /// data.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_GetLivenessReward message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.GetLivenessReward);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.GetLivenessReward, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the mail reward result, keyed by Msg.EmailsReward.
    /// </summary>
    [MessageHandler]
    public class Actor_GetUserMailReward_Handler : AMHandler<Actor_GetUserMailReward>
    {
        /// <summary>
        /// The mail reward goes under Msg.EmailsReward as the whole message, while the mail list
        /// below goes under Msg.Emails as a bare list, so the two keys carry data of different
        /// types.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_GetUserMailReward message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.EmailsReward);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.EmailsReward, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the lucky-draw data, keyed by Msg.LuckyChouData.
    /// </summary>
    [MessageHandler]
    public class Actor_GetLuckyChouData_Handler : AMHandler<Actor_GetLuckyChouData>
    {
        /// <summary>
        /// The draw data under Msg.LuckyChouData and each draw's result under Msg.LuckyChouAction
        /// are two keys, so a window can refresh its state and play a draw through two separate
        /// listeners.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_GetLuckyChouData message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.LuckyChouData);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.LuckyChouData, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards a lucky-draw result, keyed by Msg.LuckyChouAction.
    /// </summary>
    [MessageHandler]
    public class Actor_LuckyChouAction_Handler : AMHandler<Actor_LuckyChouAction>
    {
        /// <summary>
        /// Stores one draw's result, apart from the draw data under Msg.LuckyChouData.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_LuckyChouAction message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.LuckyChouAction);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.LuckyChouAction, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the offer data, keyed by Msg.DianShiChengJinData.
    /// </summary>
    [MessageHandler]
    public class Actor_GetDianShiChengJinData_Handler : AMHandler<Actor_GetDianShiChengJinData>
    {
        /// <summary>
        /// The offer data and the refreshed offer below are stored under Msg.DianShiChengJinData
        /// and Msg.DianShiChengJinRefresh, two separate keys.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_GetDianShiChengJinData message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.DianShiChengJinData);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.DianShiChengJinData, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the refreshed offer, keyed by Msg.DianShiChengJinRefresh.
    /// </summary>
    [MessageHandler]
    public class Actor_DianShiChengJinDataRefresh_Handler : AMHandler<Actor_DianShiChengJinDataRefresh>
    {
        /// <summary>
        /// A refresh comes under its own key, Msg.DianShiChengJinRefresh, and does not overwrite
        /// Msg.DianShiChengJinData.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_DianShiChengJinDataRefresh message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.DianShiChengJinRefresh);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.DianShiChengJinRefresh, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the charge rebate data, keyed by Msg.GetChargeFanLiData.
    /// </summary>
    [MessageHandler]
    public class Actor_GetChargeFanLiData_Handler : AMHandler<Actor_GetChargeFanLiData>
    {
        /// <summary>
        /// The rebate data and the claim result use the two keys Msg.GetChargeFanLiData and
        /// Msg.GetChargeFanLiReward.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_GetChargeFanLiData message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.GetChargeFanLiData);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.GetChargeFanLiData, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Forwards the rebate claim result, keyed by Msg.GetChargeFanLiReward.
    /// </summary>
    [MessageHandler]
    public class Actor_GetChargeFanLiReward_Handler : AMHandler<Actor_GetChargeFanLiReward>
    {
        /// <summary>
        /// Stores the claim result under Msg.GetChargeFanLiReward, apart from the rebate data.
        /// </summary>
        protected override async ETTask Run(Session session, Actor_GetChargeFanLiReward message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.GetChargeFanLiReward);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.GetChargeFanLiReward, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Bag reply: the listeners take the item list itself, keyed by Msg.AllBagInfo.
    /// </summary>
    [MessageHandler]
    public class Actor_BagInfo_Handler : AMHandler<Actor_BagInfo>
    {
        protected override async ETTask Run(Session session, Actor_BagInfo message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AllBagInfo);
            // Only message.ItemInfos is stored, so a listener of Msg.AllBagInfo casts the data to
            // that list type, not to Actor_BagInfo, and no other field of the message reaches it.
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AllBagInfo, message.ItemInfos);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Mail reply: the listener takes the mail list itself, keyed by Msg.Emails.
    /// </summary>
    [MessageHandler]
    public class Actor_GetUserMail_Handler : AMHandler<Actor_GetUserMail>
    {
        protected override async ETTask Run(Session session, Actor_GetUserMail message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.Emails);
            // The mail list alone goes under Msg.Emails; a listener casting it to
            // Actor_GetUserMail would fail.
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.Emails, message.UserMails);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Keeps every cannon multiple in MapHelper, which the listener of Msg.CannonMultipleInfos reads.
    /// </summary>
    [MessageHandler]
    public class Actor_GetCannonMultipleInfo_Handler : AMHandler<Actor_GetCannonMultipleInfo>
    {
        protected override async ETTask Run(Session session, Actor_GetCannonMultipleInfo message)
        {
            // The old list is replaced as a whole, so any multiple missing from this message is
            // gone from MapHelper. Say the server sends levels 1, 2 and 3 with 1 and 2 unlocked
            // and 2 equipped: CannonMultipleMaxUnloCkInfo returns level 2, and
            // GetEquipedCannonMultipleInfo returns the first entry whose IsEquip is set, which is
            // level 2.
            MapHelper.CannonMultipleInfos = new List<CannonMultipleInfo>(message.CannonMultipleInfos);
            // MapHelper is filled before the key is set, so anything that reads MapHelper in
            // answer to this key sees the new multiples, not the previous ones.
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.CannonMultipleInfos);
            // The whole message is also stored, so a listener can read the multiples from the data
            // or from MapHelper.
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.CannonMultipleInfos, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// New gold total, on the named service "UpdateGold" that UserComponent and the windows listen to.
    /// </summary>
    [MessageHandler]
    public class Actor_UpdateUserGold_Handler : AMHandler<Actor_UpdateUserGold>
    {
        protected override async ETTask Run(Session session, Actor_UpdateUserGold message)
        {
            // Gold goes to a service fetched by the name "UpdateGold", not to
            // ProtoDataListenerServer, so the name has to match exactly the one UserComponent and
            // the windows listen on.
            var service = DataListenerServer.GetService("UpdateGold");
            DataListenerTools.AddData(service, Msg.UpdateGold);
            // The stored value is the whole Actor_UpdateUserGold, so a listener reads the new
            // total from the message.
            DataListenerTools.SetData(service, Msg.UpdateGold, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// New red-diamond total, on the named service "UpdateRedDiamond".
    /// </summary>
    [MessageHandler]
    public class Actor_UpdateUserRedDiamond_Handler : AMHandler<Actor_UpdateUserRedDiamond>
    {
        protected override async ETTask Run(Session session, Actor_UpdateUserRedDiamond message)
        {
            // Red diamonds have their own named service, "UpdateRedDiamond", so listeners of gold
            // and of red diamonds are kept apart.
            var service = DataListenerServer.GetService("UpdateRedDiamond");
            DataListenerTools.AddData(service, Msg.UpdateRedDiamond);
            DataListenerTools.SetData(service, Msg.UpdateRedDiamond, message);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Server-refreshed monsters: the list itself, on the named service "AutoRefreshMonster".
    /// </summary>
    [MessageHandler]
    public class Actor_AutoRefreshMonster_Handler : AMHandler<Actor_AutoRefreshMonster>
    {
        protected override async ETTask Run(Session session, Actor_AutoRefreshMonster message)
        {
            // Monsters refreshed by the server go to the "AutoRefreshMonster" service, and
            // monsters from a manual refresh go to "ManualRefreshMonster" below, so a listener can
            // tell the two apart by service.
            var service = DataListenerServer.GetService("AutoRefreshMonster");
            DataListenerTools.AddData(service, Msg.AutoRefreshMonster);
            // Only message.Monsters is stored, so a listener casts the data to that list type
            // rather than to Actor_AutoRefreshMonster.
            DataListenerTools.SetData(service, Msg.AutoRefreshMonster, message.Monsters);
            await ETTask.CompletedTask;
        }
    }

    /// <summary>
    /// Reply to a manual refresh: the monster list, on the named service "ManualRefreshMonster".
    /// </summary>
    [MessageHandler]
    public class Actor_ManualRefreshMonster_Handler : AMHandler<Actor_ManualRefreshMonster>
    {
        protected override async ETTask Run(Session session, Actor_ManualRefreshMonster message)
        {
            // The reply to a manual refresh follows the same steps on its own service, so a
            // listener of the automatic refresh does not see it.
            var service = DataListenerServer.GetService("ManualRefreshMonster");
            DataListenerTools.AddData(service, Msg.ManualRefreshMonster);
            // As with the automatic refresh, only the monster list is stored.
            DataListenerTools.SetData(service, Msg.ManualRefreshMonster, message.Monsters);
            await ETTask.CompletedTask;
        }
    }
}
