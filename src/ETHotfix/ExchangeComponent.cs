/*
 * Caches the exchange table from the server and looks entries up by item id or exchange id.
 * GetExchangeInfo sends the request and registers a listener that replaces ExchangeInfos with the
 * reply.
 */
namespace ETHotfix
{
    using ETModel;
    using BDFramework.DataListener;
    using Google.Protobuf.Collections;
    using System.Linq;

    [ObjectSystem]
    public class ExchangeComponentSystem : AwakeSystem<ExchangeComponent>
    {
        public override void Awake(ExchangeComponent self)
        {
            self.Awake();
        }
    }

    public class ExchangeComponent : Component
    {
        public static ExchangeComponent Instance;
        public RepeatedField<ExchangeInfo> ExchangeInfos;

        public void Awake()
        {
            Instance = this;
        }

        public void GetExchangeInfo()
        {
            Actor_ExchangeInfo req = new Actor_ExchangeInfo();
            SessionComponent.Instance.Session.Send(req);

            // Registered after the send, and again on every call.
            DataListenerTools.AddListener<Actor_ExchangeInfo>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AllExchangeInfo, (p) =>
            {
                ExchangeInfos = p.ExchangeInfos;
            });
        }

        /// <summary>
        /// Both lookups copy the field into a list and return the first match or null; before a
        /// reply arrives, ExchangeInfos is null and ToList throws.
        /// </summary>
        public ExchangeInfo GetExchangeInfoByItemId(long itemId)
        {
            return ExchangeInfos.ToList().Find(o => o.ItemInfo.ItemId == itemId);
        }

        public ExchangeInfo GetExchangeInfoById(long id)
        {
            return ExchangeInfos.ToList().Find(o => o.ExchangeId == id);
        }


    }
}
