/*
 * Singleton holding the world boss's id, countdowns, hit points and current red diamond reward;
 * the code here only stores and resets values that other code sets.
 */
using UnityEngine;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class WorldBossComponentSystem : AwakeSystem<WorldBossComponent>
    {
        public override void Awake(WorldBossComponent self)
        {
            self.Awake();
        }
    }

    /// <summary>
    /// 世界Boss的组件
    /// </summary>
    public class WorldBossComponent : Component
    {
        public static WorldBossComponent Instance; //单例

        public int BossId;  //boss的monster id

        /// <summary>
        /// 世界boss倒计时
        /// </summary>
        public int RoundCountDownTime;

        /// <summary>
        /// 想了战斗倒计时
        /// </summary>
        public int TotalCountDownTime;

        /// <summary>
        /// boss的最大血量
        /// </summary>
        public int MaxHp;

        /// <summary>
        /// 当前的血量
        /// </summary>
        public int CurrentHp;

        public int CurrentRedDiamondReward;

        public bool IsInBoss;

        public void Awake()
        {
            WorldBossComponent.Instance = this;
        }

        /// <summary>
        /// 改变hp
        /// </summary>
        /// <param name="hp"></param>
        public void ChangeHp(int hp)
        {
            // Subtracts the damage with no floor: 100 hit points and a hit of 130 leave -30.
            this.CurrentHp -= hp;
        }

        /// <summary>
        /// 结束boss
        /// </summary>
        public void EndBoss()
        {
            // Only the round countdown is zeroed; the id, hit points, reward and IsInBoss keep
            // their values until Reset.
            this.RoundCountDownTime = 0;
        }

        public void Reset()
        {
            // Returns every field to its default value.
            this.BossId = 0;
            this.RoundCountDownTime = 0;
            this.TotalCountDownTime = 0;
            this.MaxHp = 0;
            this.CurrentHp = 0;
            this.CurrentRedDiamondReward = 0;
            this.IsInBoss = false;
        }
    }
}
