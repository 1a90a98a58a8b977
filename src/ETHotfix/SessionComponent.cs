namespace ETHotfix
{
    using System.Net.Sockets;
    using BDFramework.UFlux;
    using BDFramework.UI;

    [ObjectSystem]
    public class SessionComponentSystem : AwakeSystem<SessionComponent>
    {
        public override void Awake(SessionComponent self)
        {
            self.Awake();
        }
    }

    /// <summary>
    /// Holds the session to the game server; every request goes out through Instance.Session.Send.
    /// The Login screen connects it before each login.
    /// </summary>
    public class SessionComponent : Component
    {
        public static SessionComponent Instance;

        public Session Session;

        public void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Connects to the game server in the settings, unless the session is still open. When the connection
        /// fails, or the server closes it later, the offline notice (Window_Popout message 14) shows.
        /// </summary>
        public bool Connect()
        {
            if (this.Session != null && !this.Session.IsDisposed)
            {
                return true;
            }
            try
            {
                this.Session = Session.Connect(GameSettings.Instance.ServerHost, GameSettings.Instance.ServerPort);
            }
            catch (SocketException e)
            {
                Log.Warning($"connect {GameSettings.Instance.ServerHost}:{GameSettings.Instance.ServerPort}: {e.Message}");
                ShowOffLine();
                return false;
            }
            this.Session.Closed += ShowOffLine;
            return true;
        }

        private static void ShowOffLine()
        {
            UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
            UIManager.Inst.SendMessage(WinEnum.Win_Popout, new UIMessageData(WinMsg.OffLineMessage, null));
        }

        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }
            base.Dispose();
            this.Session?.Dispose();
            this.Session = null;
            if (Instance == this)
            {
                Instance = null;
            }
        }
    }
}
