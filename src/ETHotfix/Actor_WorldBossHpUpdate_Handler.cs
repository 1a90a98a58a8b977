/*
 * Applies world boss HP updates from the server to the scene's WorldBossComponent and then
 * publishes the message under Msg.WorldBossHpUpdate.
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
    public class Actor_WorldBossHpUpdate_Handler : AMHandler<Actor_WorldBossHpUpdate>
    {
        protected override async ETTask Run(Session session, Actor_WorldBossHpUpdate message)
        {
            var worldBossComponent = Game.Scene.GetComponent<WorldBossComponent>();
            // Needs a WorldBossComponent in the scene and the static Instance's BossId equal to
            // the message's; otherwise the update is dropped and nothing is published.
            if (worldBossComponent != null && WorldBossComponent.Instance.BossId == message.BossId)
            {
                worldBossComponent.CurrentHp = (int)message.CurrentHp;
                worldBossComponent.MaxHp = (int)message.MaxHp;
                // The component fields are written before SetData, so they already hold the new HP
                // when the key is set.
                DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.WorldBossHpUpdate);
                DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.WorldBossHpUpdate, message);
            }
            
            
            await ETTask.CompletedTask;
        }
    }
}
