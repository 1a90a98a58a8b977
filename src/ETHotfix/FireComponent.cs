/*
 * Fires pooled bullet objects on the map screen and tracks each live bullet until it hits
 * something or is cleared. Fire runs CanAttack for the local user only, then takes or creates a
 * Lean pool for the equipped cannon level. It spawns one or three bullets and records each under a
 * fresh Guid name in BulletGameObject. OnCollision and ClearAllBullet look bullets up by that
 * name, detach their trigger callback and despawn them into their level's pool. When gold runs
 * short, CanAttack steps the cannon down or opens a recharge or exchange window instead.
 */
namespace ETHotfix
{
    using System;
    using System.Collections.Generic;
    using Lean.Pool;
    using ETModel;
    using UnityEngine;
    using BDFramework.DataListener;
    using BDFramework.Mgr;
    using BDFramework.ScreenView;
    using BDFramework.UFlux;
    using BDFramework;
    using BDFramework.ResourceMgr;
    using global::Game;
    using BDFramework.UI;

    [ObjectSystem]
    public class FireComponentSystem : AwakeSystem<FireComponent>
    {
        public override void Awake(FireComponent self)
        {
            self.Awake();
        }
    }

    /// <summary>
    /// ObjectId equals the GameObject name used as the BulletGameObject key, Level picks the pool
    /// to despawn into, and UserId is what CanAttack counts for the per-user cap.
    /// </summary>
    public class BulletM
    {
        public string ObjectId;
        public long Level;
        public long UserId;
        public GameObject Go;
    }

    public class FireComponent : Component
    {
        /// <summary>
        /// One pool per cannon level, created on the first shot at that level and kept for the
        /// component's lifetime.
        /// </summary>
        public Dictionary<long, LeanGameObjectPool> bulletPools = new Dictionary<long, LeanGameObjectPool>();
        /// <summary>
        /// Live bullets keyed by their Guid name; entries leave only through OnCollision,
        /// ClearAllBullet or a recycled spawn in Fire.
        /// </summary>
        public Dictionary<string, BulletM> BulletGameObject = new Dictionary<string, BulletM>();


        public PlayerComponent playerComonent;

        public void Awake()
        {
        }
        /// <summary>
        /// Decides whether the local user may fire now. It fails when there is no equipped cannon
        /// or no user, and when gold is below the equipped Level, after reacting as below. It also
        /// fails once the user has 20 or more live bullets.
        /// </summary>
        bool CanAttack()
        {
            CannonMultipleInfo cannonMultipleInfo = MapHelper.GetEquipedCannonMultipleInfo();
            if (cannonMultipleInfo == null)
            {
                return false;
            }

            if (UserComponent.Instance == null) { return false; }
            if (UserComponent.Instance.User == null) { return false; }
            if (UserComponent.Instance.User.Gold < cannonMultipleInfo.Level)
            {
                FlyingComponent.Instance.ShowTips("金币不足");
                // Looks for the cannon whose id is exactly one below the equipped one; any gap in
                // ids counts as having no lower cannon.
                CannonMultipleInfo equippedInfo = MapHelper.GetEquipedCannonMultipleInfo();
                CannonMultipleInfo lowInfo = null;
                foreach (var info in MapHelper.CannonMultipleInfos)
                {
                    if (info.CannonMultipleId == equippedInfo.CannonMultipleId - 1)
                    {
                        lowInfo = info;
                        break;
                    }
                }
                if (lowInfo != null)
                {
                    // Only requests the downgrade; this shot still fails, and the next one uses
                    // whatever cannon the server equips.
                    SessionComponent.Instance.Session.Send(new Actor_CannonMultipleEquip() { CannonMultipleId = lowInfo.CannonMultipleId });
                }
                else
                {
                    //没有低一级的引导充值
                    if (UserComponent.Instance.User.RedDiamond < 2500L)
                    {

                        // Below 2500 red diamonds, the player is sent to buy. They get
                        // Win_YiYuanLiBao until Newer1YuanChargeId appears in LifeBuyChargeGoods,
                        // and the discount store after that or when no charge record is loaded.
                        if (ChargeComponent.Instance.UserChargeDetails != null)
                        {
                            bool isBuyLifeChargeGoods = false;
                            foreach (var id in ChargeComponent.Instance.UserChargeDetails.LifeBuyChargeGoods)
                            {
                                if (id == ChargeComponent.Instance.Newer1YuanChargeId)
                                {
                                    isBuyLifeChargeGoods = true;
                                    break;
                                }
                            }

                            if (isBuyLifeChargeGoods)
                            {
                                UIManager.Inst.ShowWindow(WinEnum.Win_DiscountStore, true, UILayer.Center);
                            }
                            else
                            {
                                UIManager.Inst.ShowWindow(WinEnum.Win_YiYuanLiBao, true, UILayer.Center);
                            }
                        }
                        else
                        {
                            UIManager.Inst.ShowWindow(WinEnum.Win_DiscountStore, true, UILayer.Center);
                        }



                    }
                    else if (UserComponent.Instance.User.RedDiamond < 5000L)
                    {
                        // From 2500 up, the exchange popup opens with a tier string from 1 to 7,
                        // set by the first bound the balance is under. For example, 30000 fails <
                        // 25000 and passes < 50000, giving 4; 500000 or more gives 7.
                        UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
                        UIManager.Inst.SendMessage(WinEnum.Win_Popout, new UIMessageData(WinMsg.QuickExchangeGold, "1"));
                    }
                    else if (UserComponent.Instance.User.RedDiamond < 10000L)
                    {
                        UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
                        UIManager.Inst.SendMessage(WinEnum.Win_Popout, new UIMessageData(WinMsg.QuickExchangeGold, "2"));
                    }
                    else if (UserComponent.Instance.User.RedDiamond < 25000L)
                    {
                        UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
                        UIManager.Inst.SendMessage(WinEnum.Win_Popout, new UIMessageData(WinMsg.QuickExchangeGold, "3"));
                    }
                    else if (UserComponent.Instance.User.RedDiamond < 50000L)
                    {
                        UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
                        UIManager.Inst.SendMessage(WinEnum.Win_Popout, new UIMessageData(WinMsg.QuickExchangeGold, "4"));
                    }
                    else if (UserComponent.Instance.User.RedDiamond < 250000L)
                    {
                        UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
                        UIManager.Inst.SendMessage(WinEnum.Win_Popout, new UIMessageData(WinMsg.QuickExchangeGold, "5"));
                    }
                    else if (UserComponent.Instance.User.RedDiamond < 500000L)
                    {
                        UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
                        UIManager.Inst.SendMessage(WinEnum.Win_Popout, new UIMessageData(WinMsg.QuickExchangeGold, "6"));
                    }
                    else
                    {
                        UIManager.Inst.ShowWindow(WinEnum.Win_Popout, true, UILayer.Top);
                        UIManager.Inst.SendMessage(WinEnum.Win_Popout, new UIMessageData(WinMsg.QuickExchangeGold, "7"));
                    }
                    // Auto attack is switched off only when no lower cannon exists; the downgrade
                    // branch leaves it unchanged.
                    DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.AutoAttackChange);
                    DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.AutoAttackChange, false);

                }
                return false;
            }



            // Counts every tracked bullet owned by the local user, so the cap of 20 includes
            // bullets still in flight from earlier shots.
            int count = 0;
            foreach (var item in BulletGameObject)
            {
                if (item.Value.UserId == UserComponent.Instance.User.UserId)
                {
                    count = count + 1;
                }
            }
            if (count >= 20)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fires for any user, but only the local user goes through CanAttack, so other users'
        /// shots skip the gold and cap checks. Nothing happens outside the Map screen view. For
        /// every UserId, the bullet level and prefab come from MapHelper's equipped cannon info.
        /// </summary>
        public void Fire(long UserId, Transform PlayerTransform,bool IsQiShe = false)
        {
            if (!ManagerBase<ScreenViewManager, ScreenViewAttribute>.Inst.MainLayer.CheckCurrentView(global::Game.ScreenViewEnum.Map))
            {
                return;
            }

            if (UserId == UserComponent.Instance.User.UserId)
            {
                if (!CanAttack())
                {
                    return;
                }
            }
            CannonMultipleInfo cannonMultipleInfo = MapHelper.GetEquipedCannonMultipleInfo();
            long level = cannonMultipleInfo.Level;
            if (bulletPools.ContainsKey(level) == false)
            {
                // The pool is configured while disabled and enabled only after every setting is in
                // place; its prefab loads from Prefabs/Bullet/ followed by the level number.
                LeanGameObjectPool pool = GameObject.AddComponent<LeanGameObjectPool>();
                pool.enabled = false;
                string path = $"Prefabs/Bullet/" + cannonMultipleInfo.Level;
                pool.Prefab = BResources.Load<GameObject>(path);
                pool.Notification = LeanGameObjectPool.NotificationType.IPoolable;
                pool.Preload = 50;
                pool.Capacity = 30;
                pool.Recycle = true;
                pool.Persist = false;
                pool.Stamp = false;
                pool.Warnings = false;
                pool.enabled = true;

                bulletPools.Add(level, pool);
            }

            ETModel.SoundComponent.Instance.Stop("Prefabs/Audio/attack");
            ETModel.SoundComponent.Instance.PlayClip("Prefabs/Audio/attack",0.2f);

            Transform firePos = PlayerTransform;

            // IsQiShe fires three bullets at x offsets 0, -1 and +1, otherwise only the centre
            // one; all start 0.5 above the fire position.
            int bulletNum = IsQiShe ? 3 : 1;

            for (int i = 0; i < bulletNum; i++)
            {
                GameObject go = null;
                if (i == 0)
                {
                    go = bulletPools[level].Spawn(firePos.position + new Vector3(0, 0.5f, 0), Quaternion.identity, null);
                }
                else if(i == 1)
                {
                    go = bulletPools[level].Spawn(firePos.position + new Vector3(-1, 0.5f, 0), Quaternion.identity, null);
                }
                else if (i == 2)
                {
                    go = bulletPools[level].Spawn(firePos.position + new Vector3(1, 0.5f, 0), Quaternion.identity, null);
                }

                go.transform.SetParent(GameObject.transform);

                // A reused clone keeps its Image child's earlier rotation and scale, so both are
                // reset.
                go.transform.Find("Image").eulerAngles = Vector3.zero;
                go.transform.Find("Image").localScale = Vector3.one;
                // A full pool recycles a live bullet: its entry goes before it gets a new name.
                BulletGameObject.Remove(go.name);
                // The new Guid name is the dictionary key, and OnCollision recovers it from the
                // Image's parent, so Image must stay a direct child of the bullet root.
                go.name = Guid.NewGuid().ToString();
                Bullet bullet = go.GetComponent<Bullet>();
                if (bullet != null)
                {
                    // Any Bullet from an earlier use is removed and a new one added, so no
                    // callback or lock carries over; Destroy itself takes effect at the end of the
                    // frame.
                    UnityEngine.Object.Destroy(go.GetComponent<Bullet>());
                }
                bullet = go.gameObject.AddComponent<Bullet>();
                // During a world boss fight, each new bullet is locked via SetLock(Vector3.zero).
                if (WorldBossComponent.Instance.IsInBoss)
                {
                    bullet.SetLock(Vector3.zero);
                }

                bullet.TriggerAction = OnCollision;
                BulletM bulletM = new BulletM();
                bulletM.ObjectId = go.name;
                bulletM.Level = cannonMultipleInfo.Level;
                bulletM.Go = go;
                bulletM.UserId = UserId;
                BulletGameObject.Add(go.name, bulletM);
            }
        }

        /// <summary>
        /// Finds the bullet by its root name and clears TriggerAction so the despawned clone can't
        /// report again. It then returns the bullet to its level's pool with no delay and drops the
        /// record. An untracked name is only logged.
        /// </summary>
        void OnCollision(Transform bulletimage)
        {
            string objectId = bulletimage.parent.name;
            if (BulletGameObject.ContainsKey(objectId))
            {
                //去掉碰撞
                BulletGameObject[objectId].Go.GetComponent<Bullet>().TriggerAction = null;
                
                bulletPools[BulletGameObject[objectId].Level].Despawn(BulletGameObject[objectId].Go, 0);
                
                BulletGameObject.Remove(objectId);
            }
            else
            {
                Debug.LogError("不包含");
            }
        }

        /// <summary>
        /// Keys are copied first, because removing from a Dictionary while enumerating it throws
        /// InvalidOperationException.
        /// </summary>
        public void ClearAllBullet()
        {
            List<string> keys = new List<string>();
            foreach (var item in BulletGameObject)
            {
                keys.Add(item.Key);
            }
            foreach (var item in keys)
            {
                if (BulletGameObject.ContainsKey(item))
                {
                    BulletGameObject[item].Go.GetComponent<Bullet>().TriggerAction = null;
                    bulletPools[BulletGameObject[item].Level].Despawn(BulletGameObject[item].Go, 0);
                    BulletGameObject.Remove(item);
                }
            }

        }
    }
}
