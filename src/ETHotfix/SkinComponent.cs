/*
 * Singleton holding the user's skin list. Awake publishes the instance and replaces UserSkins with
 * a new empty RepeatedField, so the list is not null after Awake but holds nothing until other
 * code fills it.
 */
using ETModel;
using ETModel.Protocol;
using Google.Protobuf.Collections;
using BDFramework.DataListener;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class SkinComponentSystem : AwakeSystem<SkinComponent>
    {
        public override void Awake(SkinComponent self)
        {
            self.Awake();
        }
    }

    /// <summary>
    /// 皮肤的组件
    /// </summary>
    public class SkinComponent : Component
    {
        public RepeatedField<UserSkinData> UserSkins;

        /// <summary>
        /// 实例
        /// </summary>
        public static SkinComponent Instance;

     

        /// <summary>
        /// awake
        /// </summary>
        public void Awake()
        {
            SkinComponent.Instance = this;
            this.UserSkins = new RepeatedField<UserSkinData>();
        }

      



      
    }
}
