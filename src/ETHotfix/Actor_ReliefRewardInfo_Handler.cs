/*
 * On an Actor_ReliefRewardInfo message, opens the relief window on the top layer, passes it the
 * message under WinMsg.ReliefGold, then sets Msg.AutoAttackChange to false on the custom data
 * listener server rather than the proto one.
 */
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.UFlux;
using BDFramework.UI;
using ETModel;

namespace ETHotfix
{
    [MessageHandler]
    public class Actor_ReliefRewardInfo_Handler : AMHandler<Actor_ReliefRewardInfo>
    {
        protected override async ETTask Run(Session session, Actor_ReliefRewardInfo message)
        {
            UIManager.Inst.ShowWindow(WinEnum.Win_Relief, true, UILayer.Top);
            // The window is shown before the message is sent to it.
            var data = new UIMessageData(WinMsg.ReliefGold, message);
            UIManager.Inst.SendMessage(WinEnum.Win_Relief, data);
            
            DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.AutoAttackChange);
            DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.AutoAttackChange, false);
            await ETTask.CompletedTask;
        }
    }
}
