/*
 * Keeps the client's copy of the player's bag as ItemInfo records and answers lookups on it.
 * BagComponentSystem forwards Awake to BagComponent.Awake, which publishes the component through
 * Instance and listens on Msg.AllBagInfo of the proto data listener server, so each value set
 * there replaces ItemInfos whole. Lookups and ItemNumChange work on whatever list is held at that
 * moment, and Dispose removes the listener.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class BagComponentSystem : AwakeSystem<BagComponent>
    {
        public override void Awake(BagComponent self)
        {
            self.Awake();
        }
    }
    
    public class BagComponent : Component
    {
        /// <summary>
        /// Set on each Awake, so the component awakened last is the one reachable here; Dispose
        /// leaves it set.
        /// </summary>
        public static BagComponent Instance;

        public Google.Protobuf.Collections.RepeatedField<ItemInfo> ItemInfos { get; set; }

        /// <summary>
        /// Keeps the exact delegate given to AddListener so Dispose can pass the same instance to
        /// RemoveListener.
        /// </summary>
        private System.Action<object> onAllBagInfo;
        
        public void Awake()
        {
            Instance = this;
            BDFramework.DataListener.DataListenerTools.AddListener(DataListenerComponent.Instance.ProtoDataListenerServer,
                Msg.AllBagInfo, this.onAllBagInfo = (p) =>
                {
                    // A direct cast, so a value of any other type throws here; replacing the list
                    // also discards earlier ItemNumChange edits.
                    ItemInfos = (Google.Protobuf.Collections.RepeatedField<ItemInfo>)p;
                });
           
        }

        public override void Dispose()
        {
            BDFramework.DataListener.DataListenerTools.RemoveListener(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AllBagInfo, this.onAllBagInfo);
            base.Dispose();
        }

        public string GetItemName(int id)
        {
            // Ids not in the switch, such as 3, return this empty name.
            string name = "";
            switch (id)
            {
                case 1:
                    name = "金币";
                    break;
                case 2:
                    name = "红钻";
                    break;
                case 5:
                    name = "活跃度";
                    break;
                case 101:
                    name = "狂暴卡";
                    break;
                case 102:
                    name = "冰冻卡";
                    break;
                case 103:
                    name = "齐射卡";
                    break;
                case 104:
                    name = "锁定卡";
                    break;
                default:
                    break;
            }

            return name;
        }
        
        
        /// <summary>
        /// 获取玩家背包数据
        /// </summary>
        public void GetBagInfos()
        {
            var req = new Actor_BagInfo();
            // Nothing is awaited here; ItemInfos changes only when the AllBagInfo listener runs.
            SessionComponent.Instance.Session.Send(req);
        }

        

        /// <summary>
        /// 获取单个物品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ItemInfo GetItemInfoByItemId(int id)
        {
            if (ItemInfos == null)
                return null;
            // Returns the first record with a matching ItemId, or null when there is no match or
            // no list yet.
            foreach (var info in ItemInfos)
            {
                if (info.ItemId == id)
                    return info;
            }

            return null;
        }

        /// <summary>
        /// 获取Item数量
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetItemNumByItemId(int id)
        {
            // Returning 0 covers both no bag data yet and an absent item, so callers cannot tell
            // them apart; Num is cast to int.
            if (ItemInfos == null)
                return 0;
            foreach (var info in ItemInfos)
            {
                if (info.ItemId == id)
                    return (int)info.Num;
            }

            return 0;
        }

        /// <summary>
        /// 物品数量修改
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="num"></param>
        public void ItemNumChange(int itemId, int num)
        {
            // Lets changes be recorded before any AllBagInfo value arrives.
            if (ItemInfos == null)
                ItemInfos = new Google.Protobuf.Collections.RepeatedField<ItemInfo>();
            bool isFind = false;
            foreach (var info in ItemInfos)
            {
                if (info.ItemId == itemId)
                {
                    // num may be negative: a record with Num 3 and num -1 ends at 2. Only the
                    // first matching record changes.
                    info.Num += num;
                    isFind = true;
                    break;
                }
            }

            // Unknown ids are appended with num as their count, e.g. ItemNumChange(7, 5) adds item
            // 7 with Num 5.
            if (!isFind)
                ItemInfos.Add(new ItemInfo() {ItemId = itemId, Num = num});
        }
    }
}
