/*
 * Creates and exposes two shared listener services, one for proto messages and one for custom
 * client notifications. Its Awake must run before ChargeComponent.Awake, which dereferences
 * Instance to register listeners.
 */
namespace ETHotfix
{
    using ETModel;
    using BDFramework.DataListener;

    [ObjectSystem]
    public class DataListenerComponentSystem : AwakeSystem<DataListenerComponent>
    {
        public override void Awake(DataListenerComponent self)
        {
            self.Awake();
        }
    }

    public class DataListenerComponent : Component
    {
        public static DataListenerComponent Instance { get; private set; }

        public DataListenerService ProtoDataListenerServer;
        public DataListenerService CustomDataListenerServer;

        public void Awake()
        {
            Instance = this;
            ProtoDataListenerServer = DataListenerServer.Create("ProtoDataListenerServer");
            CustomDataListenerServer = DataListenerServer.Create("CustomDataListenerServer");
        }
    }
}
