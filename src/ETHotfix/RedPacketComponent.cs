/*
 * Tracks red packet progress for the local user. Awake stores the latest progress message and the
 * server's fire count, and on each client fire event on map 2 adds one to TotalFireCount, up to a
 * cap based on VIP level. The query methods walk the RedPocketCodition thresholds in
 * Progress.RedPocketConfig in order and compare them with Progress.UserHarm. From that they work
 * out which packets are earned and how many more shots are needed. Progress must have arrived
 * before any query runs.
 */
using ETModel;
using ETModel.Protocol;
using Google.Protobuf.Collections;
using UnityEngine;
using BDFramework.DataListener;
using BDFramework.UI;
using DG.Tweening;
using BDFramework.Mgr;

namespace ETHotfix
{
    [ObjectSystem]
    public class RedPacketComponentSystem : AwakeSystem<RedPacketComponent>
    {
        public override void Awake(RedPacketComponent self)
        {
            self.Awake();


        }
    }

    public class RedPacketComponent : Component
    {
        /// <summary>
        /// RedPacketComponent 实例
        /// </summary>
        public static RedPacketComponent Instance;

        /// <summary>
        /// 服务器的红包信息
        /// </summary>
        public Actor_GetRedPocketProgress Progress;

        /// <summary>
        /// 第一个红包自动领取
        /// </summary>
        public bool IsAutoGet1 = false;
        /// <summary>
        /// 第2个红包自动领取
        /// </summary>
        public bool IsAutoGet2 = false;
        /// <summary>
        /// 第3个红包自动领取
        /// </summary>
        public bool IsAutoGet3 = false;

        /// <summary>
        /// 2级炮台总算炮次数
        /// </summary>
        public int TotalFireCount;

        public void Awake()
        {
            Instance = this;

            DataListenerTools.AddListener<Actor_GetRedPocketProgress>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RedPocketProgress, (p) =>
            {
                Progress = p;
            });

            DataListenerTools.AddListener<Actor_GetRedPocketProgressEx>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.RedPocketProgressEx, (p) =>
            {
                TotalFireCount = p.TotalFireCount;
            });

            DataListenerTools.AddListener(DataListenerComponent.Instance.CustomDataListenerServer, Msg.RedPocketProgressClient, (p) =>
            {
                if (MapHelper.CurrentMapId == 2)
                {
                    // The cap grows by 10000 per VIP level: VIP 0 stops at 10000 and VIP 2 at
                    // 30000.
                    if (TotalFireCount >= 10000 + UserComponent.Instance.User.VIP * 10000)
                    {
                        return;
                    }
                    TotalFireCount++;
                }
            });
        }


        /// <summary>
        /// 得到红包领取的Index
        /// </summary>
        /// <returns></returns>
        public long GetCanGetRedPacketIndex()
        {
            // Returns the last index in the leading run of thresholds already met, or -1 when the
            // first threshold is not met or the list is empty. For example, thresholds 100, 500
            // and 2000 with a harm of 600 give 1.
            var p = this.Progress;

            var inBattleCount = MapHelper.GetInBattleCount(); //飞机数量
            var cannonInfo = MapHelper.GetEquipedCannonMultipleInfo();

            long currentIndex = -1;
            for (int i = 0; i < p.RedPocketConfig.Count; ++i)
            {
                var condition = p.RedPocketConfig[i].RedPocketCodition;
                if (p.UserHarm < condition)
                {
                    break;
                }
                else
                {
                    currentIndex = i;
                }
            }
            return currentIndex;
        }

        /// <summary>
        /// 获得还需伤害数量
        /// </summary>
        /// <returns></returns>
        public long GetNeedAttackCount()
        {
            var p = this.Progress;
            var inBattleCount = MapHelper.GetInBattleCount(); //飞机数量
            var cannonInfo = MapHelper.GetEquipedCannonMultipleInfo();

            // Falls back to index 2 when no threshold in the list is above the current harm.
            int nCurrentIndex = 2;
            for (int i = 0; i < p.RedPocketConfig.Count; ++i)
            {
                var condition = p.RedPocketConfig[i].RedPocketCodition;
                if (p.UserHarm < condition)
                {
                    nCurrentIndex = i;
                    break;
                }
            }
            long nCurentVal = p.UserHarm;

            var nNeeValCount = p.RedPocketConfig[nCurrentIndex].RedPocketCodition;
            // Ceiling division of the remaining harm by the harm per shot, taken as plane count
            // times cannon level. For example, a need of 1000 with a harm of 240, 3 planes and
            // level 5 gives 760 / 15 = 50 with 10 left over, so 51.
            long nNeed0 = (nNeeValCount - nCurentVal) / (inBattleCount * cannonInfo.Level);
            if ((((nNeeValCount - nCurentVal) - (nNeed0 * ((inBattleCount) * (cannonInfo.Level)))) > 0))
            {
                nNeed0++;
            }
            // Once harm passes the threshold the difference is negative. C# division truncates
            // toward zero and the remainder check fails, so the result is clamped to 0.
            nNeed0 = nNeed0 < 0 ? 0 : nNeed0;
            return nNeed0;
        }

        /// <summary>
        /// 显示需要炮弹数量
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public long GetNeedAttackCount(int index)
        {
            var p = this.Progress;
            var inBattleCount = MapHelper.GetInBattleCount(); //飞机数量
            var cannonInfo = MapHelper.GetEquipedCannonMultipleInfo();
            long nCurentVal = p.UserHarm;
            var nNeeValCount = p.RedPocketConfig[index].RedPocketCodition;
            // The same ceiling division as the other overload, for the given index.
            long nNeed = (nNeeValCount - nCurentVal) / (inBattleCount * cannonInfo.Level);
            if ((((nNeeValCount - nCurentVal) - (nNeed * ((inBattleCount) * (cannonInfo.Level)))) > 0))
            {
                nNeed++;
            }
            nNeed = nNeed < 0 ? 0 : nNeed;
            return nNeed;
        }


        public bool IsIndexRedPacketCanGet(int index)
        {
            var p = this.Progress;
            // Uses the same >= comparison as GetCanGetRedPacketIndex, so a harm exactly equal to
            // the threshold counts.
            if (p.UserHarm >= p.RedPocketConfig[index].RedPocketCodition)
            {
                return true;
            }
            return false;
        }





    }

}
