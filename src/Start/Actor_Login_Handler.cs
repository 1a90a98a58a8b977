/*
 * Forwards each received Actor_Login into the server data listener under LoginResultMsg. It
 * registers the key first because SetData drops values for unregistered keys, and a set value
 * reaches any registered listeners synchronously.
 */
namespace ETHotfix
{
    using ETModel;
    using BDFramework.DataListener;

    [MessageHandler]
    public class Actor_Login_Handler : AMHandler<Actor_Login>
    {
        protected override async ETTask Run(Session session, Actor_Login message)
        {
            DataListenerTools.AddData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.LoginResultMsg);
            DataListenerTools.SetData(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.LoginResultMsg, message);
            await ETTask.CompletedTask;
        }
    }
}
