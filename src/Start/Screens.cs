/*
 * Defines three screens. Login connects and sends a tourist login, and on a successful reply
 * delivered through the data listener it moves to the lobby. Lobby and Map each show one window
 * while active and close it on exit.
 */
namespace ETHotfix
{
    using BDFramework.DataListener;
    using BDFramework.ScreenView;
    using BDFramework.UFlux;
    using BDFramework.UI;
    using global::Game;

    /// <summary>
    /// 登录: 连接服务器 (失败则弹掉线提示) 后游客登录, 回包设置用户后进入大厅, 请求兑换列表, 再排队首次弹窗并弹出第一个 (每个关闭时弹下一个)
    /// </summary>
    [ScreenView((int)ScreenViewEnum.Login, true)]
    public class ScreenView_Login : IScreenView
    {
        /// <summary>
        /// Keeps a second login listener from being added when the login screen is entered again;
        /// the login request itself is resent on every entry.
        /// </summary>
        private bool isListening;

        public void BeginInit()
        {
            if (!isListening)
            {
                isListening = true;
                DataListenerTools.AddListener<Actor_Login>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.LoginResultMsg, (p) =>
                {
                    // A failed login only shows the server's message and stays on this screen.
                    if (p.Error != 0)
                    {
                        FlyingComponent.Instance.ShowTips(p.Message);
                        return;
                    }
                    UserComponent.Instance.User = p.User;
                    UserComponent.Instance.IsGameStart = true;
                    LoginHelper.IsInLogin = true;
                    ScreenViewManager.Inst.MainLayer.BeginNavTo(ScreenViewEnum.Lobby);
                    // 金币不足时的快速兑换 (Window_Popout) 要用兑换列表
                    ExchangeComponent.Instance.GetExchangeInfo();
                    // With an empty queue, Win_FanLi is shown at once while Win_LeiChong and then
                    // DianShiChengJin wait in the queue; if the queue already held windows, the
                    // oldest of those is shown first instead.
                    var queue = NoviceComponent.Instance.FirPoputUpQueue;
                    queue.Enqueue(WinEnum.Win_FanLi);
                    queue.Enqueue(WinEnum.Win_LeiChong);
                    queue.Enqueue(WinEnum.DianShiChengJin);
                    UIManager.Inst.ShowWindow(queue.Dequeue(), true);
                });
            }
            // When Connect fails nothing is sent, and a later entry to this screen tries again.
            if (!SessionComponent.Instance.Connect())
            {
                return;
            }
            SessionComponent.Instance.Session.Send(new Actor_Login() { LoginType = LoginType.Tourist });
        }

        public void BeginExit()
        {
        }
    }

    /// <summary>
    /// 大厅
    /// </summary>
    [ScreenView((int)ScreenViewEnum.Lobby)]
    public class ScreenView_Lobby : IScreenView
    {
        public void BeginInit()
        {
            UIManager.Inst.ShowWindow(WinEnum.Win_LobbyMenu);
        }

        public void BeginExit()
        {
            UIManager.Inst.CloseWindow(WinEnum.Win_LobbyMenu, false);
        }
    }

    /// <summary>
    /// 战斗地图
    /// </summary>
    [ScreenView((int)ScreenViewEnum.Map)]
    public class ScreenView_Map : IScreenView
    {
        public void BeginInit()
        {
            UIManager.Inst.ShowWindow(WinEnum.Win_Game);
        }

        public void BeginExit()
        {
            UIManager.Inst.CloseWindow(WinEnum.Win_Game, false);
        }
    }
}
