namespace ETHotfix
{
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
    /// The start sets Session right after adding the component.
    /// </summary>
    public class SessionComponent : Component
    {
        public static SessionComponent Instance;

        public Session Session;

        public void Awake()
        {
            Instance = this;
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
