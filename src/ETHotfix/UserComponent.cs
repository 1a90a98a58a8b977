/*
 * Singleton holding the logged-in User and session-wide flags. Awake publishes the instance,
 * clears IsDropOnline and registers listeners on two named listener servers. These listeners copy
 * the new gold and red diamond totals from server messages into User. PlayerTotalCount starts at
 * 1, and the position sync loops send only when it is above 1.
 */
using UnityEngine;
using BDFramework.DataListener;
using ETModel;
using ETModel.Protocol;
using Google.Protobuf.Collections;

namespace ETHotfix
{
    [ObjectSystem]
    public class UserComponentSystem : AwakeSystem<UserComponent>
    {
        public override void Awake(UserComponent self)
        {
            self.Awake();
        }
    }


    public class UserComponent : Component
    {
        /// <summary>
        /// 实体
        /// </summary>
        public User User { set; get; }

        /// <summary>
        /// UserComponent
        /// </summary>
        public static UserComponent Instance;
        ///显示世界BOSS
        public bool IsShowBoss = true;
        /// <summary>
        /// 玩家数量
        /// </summary>
        public int PlayerTotalCount = 1;

        public void Awake()
        {
            Instance = this;
            // Payloads are cast with as, and their totals replace the stored values rather than
            // adding to them; User must be set before the first update arrives.
            DataListenerTools.AddListener(DataListenerServer.Create("UpdateGold"), Msg.UpdateGold, (o) =>
             {
                 Actor_UpdateUserGold protoObject = o as Actor_UpdateUserGold;
                 this.User.Gold = protoObject.AllGold;
             });
            DataListenerTools.AddListener(DataListenerServer.Create("UpdateRedDiamond"), Msg.UpdateRedDiamond, (o) =>
            {
                Actor_UpdateUserRedDiamond protoObject = o as Actor_UpdateUserRedDiamond;
                this.User.RedDiamond = protoObject.AllRedDiamond;
            }); ;
            this.IsDropOnline = false;
        }

        /// <summary>
        /// 是否强退
        /// </summary>
        public bool IsDropOnline;

        /// <summary>
        /// 是否显示了弹窗
        /// </summary>
        public bool IsShowPopoutWindows;

        /// <summary>
        /// 游戏是否在开始了
        /// </summary>
        public bool IsGameStart;

        
    }

}
