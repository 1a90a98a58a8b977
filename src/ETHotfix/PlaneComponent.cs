/*
 * Runs the client side of a field of flying targets: server messages and a timed local queue
 * create pooled plane objects that move along route points from a JSON config, and the server's
 * attack results decide how each plane is hit, rewarded or removed. Awake registers the server
 * listeners, preloads one pool per prefab path, starts a 0.05-second loop that advances a local
 * ServerTime and spawns queued entries whose StartTime has passed, and then loads the routes.
 * Every live plane sits in PlaneETDic under its ObjectId, and every removal takes it out of that
 * dictionary, disposes it and returns its GameObject to the pool named by its prefab path.
 * Collisions reported by each plane's PlaneCore send an attack request for the player's own
 * bullets and update local gold and progress. The server's reply then drives the effects, reward
 * windows and the switch into world-boss rounds.
 */
using BDFramework.ScreenView;
using BDFramework.UFlux;
using DG.Tweening;
using ETModel;
using LitJson;
using BDFramework.DataListener;
using Game;
using Lean.Pool;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BDFramework.Mgr;
using BDFramework.ResourceMgr;
using TMPro;
using UnityEngine;
using UI;
using UI.Hall;
using Object = UnityEngine.Object;

namespace ETHotfix
{
    /// <summary>
    /// 创建飞机组件
    /// </summary>
    public class PlaneComponent : Component
    {
        public LeanGameObjectPool PlanePool;

        /// <summary>
        /// 飞机对象池的dic
        /// </summary>
        public Dictionary<string, LeanGameObjectPool> PlaneObjectPool = new Dictionary<string, LeanGameObjectPool>();

        /// <summary>
        /// One route from the JSON config. OnNewPlane matches id against Actor_NewPlane.RouteId.
        /// The points are in a pixel space that OnNewPlane re-centres on (540, 960) before they
        /// reach PlaneCore.
        /// </summary>
        public class PathConfig
        {
            public int id;
            public List<PathData> points;
        }

        /// <summary>
        /// Null until the end of Awake. OnNewPlane searches it for every plane whose RouteId is
        /// greater than zero.
        /// </summary>
        public List<PathConfig> PathConfigs;

        /// <summary>
        /// 游戏中飞机
        /// </summary>
        public Dictionary<string, Plane> PlaneETDic = new Dictionary<string, Plane>();

        /// <summary>
        /// A local clock that is compared with PlaneData.StartTime. Each group message overwrites
        /// it, and RunPlaneGroup adds 500,000 per 0.05-second tick, which is 10,000,000 per real
        /// second. StartBingDong uses the same rate.
        /// </summary>
        public long ServerTime;

        /// <summary>
        /// X大小转换参数，游戏中的UI和飞机的线路参数，以540，960为标准，轴线配置是unity中的参数化
        /// </summary>
        public float WchangeParam = 1.0f * 25f / 36f;

        /// <summary>
        /// Y大小转换参数 后续在此基础上添加分辨率的参数化
        /// </summary>
        public float HchangeParam = 1.0f * 25f / 36f;

        /// <summary>
        /// True only while ClearGroup or OnNewPlaneGroup is editing m_PlaneDatas. CreatePlane skips
        /// any tick on which it sees the flag set.
        /// </summary>
        private bool RefreshLock = false;

        /// <summary>
        /// 飞机组
        /// </summary>
        public List<PlaneData> m_PlaneDatas = new List<PlaneData>();

        public void Awake()
        {
            // NewPlane messages are routed through OnNewPlaneIEnumerator rather than straight to
            // OnNewPlane, so that plane ids 1000–1002 can be delayed by two seconds.
            DataListenerTools.AddListener<Actor_NewPlane>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.NewPlane, (p) =>
            {
                IEnumeratorTool.StartCoroutine(OnNewPlaneIEnumerator(p));
            }, false);
            DataListenerTools.AddListener<Actor_PlaneOutOrDie>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.PlaneOutOrDie, OnPlaneOutOrDie, false);
            DataListenerTools.AddListener<Actor_PlaneClear>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.PlaneClear, OnPlaneClear, false);
            DataListenerTools.AddListener<Actor_AttackMonster>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AttackMonster,
                OnAttackMonsterResult, false);
            DataListenerTools.AddListener<Actor_YaoQianShuReward>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.YaoQianShu,
                OnAttackSpecialPlaneResult, false);
            DataListenerTools.AddListener<Actor_JuBaoPenDeath>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.JuBaoPen,
                OnAttackJBPPlaneResult, false);
            DataListenerTools.AddListener<Actor_TreasureReward>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.Treasure,
                OnAttackTreasurePlaneResult, false);
            DataListenerTools.AddListener<Actor_NewPlaneGroup>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.NewPlaneGroup,
                OnNewPlaneGroup, false);
            // The pools are built before the spawn loop starts, so the first CreatePlane tick
            // already finds preloaded objects for the common prefabs.
            InitAllPlanePool();
            IEnumeratorTool.StartCoroutine(RunPlaneGroup());
            // The routes load last. While m_PlaneDatas is still empty, CreatePlane returns at once
            // and never reaches OnNewPlane.
            string json = BResources.Load<TextAsset>("Config/bezierpoints").text;
            PathConfigs = JsonMapper.ToObject<List<PathConfig>>(json);
        }

        /// <summary>
        /// Closes the treasure window, shows it again and then sends it the reward. Each reward
        /// therefore goes to a freshly shown window. The JuBaoPen and YaoQianShu handlers follow
        /// the same three steps with their own window and message ids.
        /// </summary>
        private void OnAttackTreasurePlaneResult(Actor_TreasureReward message)
        {
            ManagerBase<UIManager, UIAttribute>.Inst.CloseWindow(BDFramework.UI.WinEnum.Win_Treasure, true);
            ManagerBase<UIManager, UIAttribute>.Inst.ShowWindow(BDFramework.UI.WinEnum.Win_Treasure);

            var msg = new UIMessageData(BDFramework.UI.WinMsg.Treasure, message);
            ManagerBase<UIManager, UIAttribute>.Inst.SendMessage(BDFramework.UI.WinEnum.Win_Treasure, msg);
        }

        /// <summary>
        /// Freezes planes for v seconds. Queued entries are pushed back by v × 10,000,000, which is
        /// v seconds at RunPlaneGroup's rate: with v = 3, StartTime grows by 30,000,000, so the
        /// entry spawns 3 s later than planned while ServerTime keeps running. Ids 201–204 are left
        /// out of both the queue shift and the stop.
        /// </summary>
        public void StartBingDong(int v)
        {
            for (int i = 0; i < m_PlaneDatas.Count; i++)
            {
                var data = m_PlaneDatas[i];
                if (data.PlaneId < 201 || data.PlaneId > 204)
                {
                    data.StartTime += v * 10000000;
                }
            }
            foreach (var item in PlaneETDic)
            {
                if (item.Value.PlaneId < 201 || item.Value.PlaneId > 204)
                {
                    // Only live planes outside 201–204 stop here. Planes spawned during the freeze
                    // start moving as normal.
                    item.Value.PlaneCore.IsOnMove = false;
                }
            }

            IEnumeratorTool.StartCoroutine(OnEndBingDong(v));
        }

        /// <summary>
        /// After v seconds this resumes every live plane, whether or not StartBingDong stopped it,
        /// and then reports SkillId 102 with SkillState 1 to the server.
        /// </summary>
        IEnumerator OnEndBingDong(int v)
        {
            yield return new WaitForSeconds(v);

            foreach (var item in PlaneETDic)
            {
                item.Value.PlaneCore.IsOnMove = true;
            }

            SessionComponent.Instance.Session.Send(new Actor_AyncSkill() { SkillId = 102, SkillState = 1 });
        }

        private void OnAttackJBPPlaneResult(Actor_JuBaoPenDeath message)
        {
            ManagerBase<UIManager, UIAttribute>.Inst.CloseWindow(BDFramework.UI.WinEnum.Win_JuBaoPen, true);
            ManagerBase<UIManager, UIAttribute>.Inst.ShowWindow(BDFramework.UI.WinEnum.Win_JuBaoPen);

            var msg = new UIMessageData(BDFramework.UI.WinMsg.JuBaoPen, message);
            ManagerBase<UIManager, UIAttribute>.Inst.SendMessage(BDFramework.UI.WinEnum.Win_JuBaoPen, msg);
        }

        /// <summary>
        /// An endless loop that lives as long as the coroutine runner. Each tick spawns the due
        /// entries first and only then advances ServerTime, so an entry becomes due on the tick
        /// after ServerTime passes it.
        /// </summary>
        private IEnumerator RunPlaneGroup()
        {
            while (true)
            {
                CreatePlane();
                yield return new WaitForSeconds(0.05f);
                ServerTime += 500 * 1000;
            }
        }

        private void OnAttackSpecialPlaneResult(Actor_YaoQianShuReward message)
        {
            ManagerBase<UIManager, UIAttribute>.Inst.CloseWindow(BDFramework.UI.WinEnum.Win_YaoQianShu, true);
            ManagerBase<UIManager, UIAttribute>.Inst.ShowWindow(BDFramework.UI.WinEnum.Win_YaoQianShu);

            var msg = new UIMessageData(BDFramework.UI.WinMsg.YaoQianShu, message);
            ManagerBase<UIManager, UIAttribute>.Inst.SendMessage(BDFramework.UI.WinEnum.Win_YaoQianShu, msg);
        }

        private void CreatePlane()
        {
            // This returns immediately when nothing is queued or when a group edit holds
            // RefreshLock.
            if (m_PlaneDatas.Count <= 0 || RefreshLock)
                return;
            // The loop walks backwards, so removing the current entry shifts only indices that
            // were already visited and no entry is skipped. For example, with ServerTime at
            // 1,000,000 an entry with StartTime 1,200,000 waits, and on the next tick (1,500,000)
            // it spawns because 1,200,000 − 1,500,000 ≤ 0.
            for (int i = m_PlaneDatas.Count - 1; i >= 0; i--)
            {
                PlaneData data = m_PlaneDatas[i];
                if (data.StartTime - ServerTime <= 0)
                {
                    Actor_NewPlane p = new Actor_NewPlane();
                    p.PlaneId = data.PlaneId;
                    p.RouteId = data.RouteId;
                    p.Speed = data.Speed;
                    // The time fields are filled with the local clock's text. OnNewPlane itself
                    // does not read them.
                    p.StartTime = DateTime.Now.ToString();
                    p.EndTime = DateTime.Now.ToString();
                    p.ObjectId = data.ObjectId;
                    p.PlanePrefab = data.PlanePrefab;
                    p.Level = data.Level;
                    IEnumeratorTool.StartCoroutine(OnNewPlaneIEnumerator(p));
                    m_PlaneDatas.Remove(data);
                }
            }
        }

        /// <summary>
        /// Empties only the queue of pending spawns. Planes already flying stay in PlaneETDic.
        /// </summary>
        public void ClearGroup()
        {
            RefreshLock = true;
            m_PlaneDatas.Clear();
            RefreshLock = false;
        }

        /// <summary>
        /// Moves ServerTime to the server's value and appends copies of the group's entries to
        /// whatever is still pending, so entries from an earlier group are kept. Because ServerTime
        /// is replaced, entries already queued are compared against the new clock from the next
        /// tick on.
        /// </summary>
        private void OnNewPlaneGroup(Actor_NewPlaneGroup p)
        {
            RefreshLock = true;
            ServerTime = p.ServerTime;
            for (int i = 0; i < p.PlaneDatas.Count; i++)
            {
                PlaneData data = new PlaneData();
                data.PlaneId = p.PlaneDatas[i].PlaneId;
                data.RouteId = p.PlaneDatas[i].RouteId;
                data.Speed = p.PlaneDatas[i].Speed;
                data.StartTime = p.PlaneDatas[i].StartTime;
                data.EndTime = p.PlaneDatas[i].EndTime;
                data.ObjectId = p.PlaneDatas[i].ObjectId;
                data.PlanePrefab = p.PlaneDatas[i].PlanePrefab;
                data.Level = p.PlaneDatas[i].Level;
                m_PlaneDatas.Add(data);
            }

            RefreshLock = false;
        }

        /// <summary>
        /// Removes every live plane whose PlaneInfo.Level is at or below level; the default takes
        /// in any level up to 999999. Each plane removed plays the "baozha" effect at its position.
        /// </summary>
        public void ClearAllPlane(int level = 999999)
        {
            // The keys are collected first because removing from a Dictionary while enumerating it
            // throws an InvalidOperationException.
            List<string> keys = new List<string>();
            foreach (var item in PlaneETDic)
            {
                if (item.Value.PlaneInfo.Level <= level)
                {
                    keys.Add(item.Key);
                }
            }

            foreach (var item in keys)
            {
                if (PlaneETDic.ContainsKey(item))
                {
                    Plane plane = PlaneETDic[item];
                    EffectFactory.Inst.ShowEffect("baozha", plane.Go.transform.position);

                    PlaneETDic.Remove(item);
                    plane.Dispose();
                    DeSpawnPlaneFromPool(plane.Path, plane.Go);
                }
            }
        }

        /// <summary>
        /// Preloads pools with sizes that shrink for the rarer prefabs. Any prefab path not listed
        /// here gets a pool of 30 the first time SpawnPlaneFromPool asks for it.
        /// </summary>
        private void InitAllPlanePool()
        {
            AddPlaneToPool("", 300);
            AddPlaneToPool($"Prefabs/Plane/2", 300);
            AddPlaneToPool($"Prefabs/Plane/2-1", 300);
            AddPlaneToPool($"Prefabs/Plane/3", 300);
            AddPlaneToPool($"Prefabs/Plane/4", 300);
            AddPlaneToPool($"Prefabs/Plane/5", 300);
            AddPlaneToPool($"Prefabs/Plane/6", 200);
            AddPlaneToPool($"Prefabs/Plane/7", 200);
            AddPlaneToPool($"Prefabs/Plane/8", 100);
            AddPlaneToPool($"Prefabs/Plane/9", 100);
            AddPlaneToPool($"Prefabs/Plane/10", 100);
            AddPlaneToPool($"Prefabs/Plane/12", 80);
            AddPlaneToPool($"Prefabs/Plane/15", 80);
            AddPlaneToPool($"Prefabs/Plane/18", 80);
            AddPlaneToPool($"Prefabs/Plane/20", 50);
            AddPlaneToPool($"Prefabs/Plane/25", 50);
            AddPlaneToPool($"Prefabs/Plane/30", 50);
            AddPlaneToPool($"Prefabs/Plane/40", 30);
            AddPlaneToPool($"Prefabs/Plane/50", 30);
            AddPlaneToPool($"Prefabs/Plane/60", 30);
            AddPlaneToPool($"Prefabs/Plane/70", 20);
            AddPlaneToPool($"Prefabs/Plane/80", 20);
            AddPlaneToPool($"Prefabs/Plane/90", 20);
            AddPlaneToPool($"Prefabs/Plane/100", 20);
            AddPlaneToPool($"Prefabs/Plane/120", 10);
            AddPlaneToPool($"Prefabs/Plane/150", 10);
            AddPlaneToPool($"Prefabs/Plane/200", 10);
            AddPlaneToPool($"Prefabs/Plane/250", 10);
            AddPlaneToPool($"Prefabs/Plane/300", 10);
            AddPlaneToPool($"Prefabs/Plane/480", 10);
            AddPlaneToPool($"Prefabs/Plane/600", 10);
            AddPlaneToPool($"Prefabs/Plane/800", 10);
            AddPlaneToPool($"Prefabs/Plane/1000", 10);
            AddPlaneToPool($"Prefabs/Plane/heidong1", 10);
            AddPlaneToPool($"Prefabs/Plane/heidong2", 10);
            AddPlaneToPool($"Prefabs/Plane/heidong3", 10);
            AddPlaneToPool($"Prefabs/Plane/worldboss1", 3);
            AddPlaneToPool($"Prefabs/Plane/worldboss2", 3);
            AddPlaneToPool($"Prefabs/Plane/worldboss3", 3);
            AddPlaneToPool($"Prefabs/Plane/YaoQianShu", 10);
            AddPlaneToPool($"Prefabs/Plane/GoldBaoZhu", 10);
            AddPlaneToPool($"Prefabs/Plane/JuBaoPen", 10);
            AddPlaneToPool($"Prefabs/Plane/special1", 10);
            AddPlaneToPool($"Prefabs/Plane/special2", 10);
            AddPlaneToPool($"Prefabs/Plane/special3", 10);
            AddPlaneToPool($"Prefabs/Plane/Treasure", 10);
        }

        private IEnumerator OnNewPlaneIEnumerator(Actor_NewPlane p)
        {
            // Plane ids 1000–1002 appear after a two-second wait. All other ids are created within
            // the same call, before the coroutine first yields.
            if (p.PlaneId >= 1000 && p.PlaneId <= 1002)
            {
                yield return new WaitForSeconds(2f);
                OnNewPlane(p);
                yield break;
            }

            OnNewPlane(p);
        }

        /// <summary>
        /// 创建飞机
        /// </summary>
        private void OnNewPlane(Actor_NewPlane p)
        {
            // Planes are created only while the map view is current. The ObjectId check keeps a
            // repeated spawn message from making a duplicate, and ids 500–502 also need
            // IsShowBoss.
            if (!ManagerBase<ScreenViewManager, ScreenViewAttribute>.Inst.MainLayer.CheckCurrentView(ScreenViewEnum.Map))
            {
                return;
            }

            if (PlaneETDic.ContainsKey(p.ObjectId))
            {
                return;
            }

            if (p.PlaneId >= 500 && p.PlaneId <= 502 && !UserComponent.Instance.IsShowBoss)
            {
                return;
            }

            // The helper window is fetched before spawning, because later it decides whether the
            // entry announcement for ids 2000–2003 is shown.
            var window = ManagerBase<UIManager, UIAttribute>.Inst.GetWindow(BDFramework.UI.WinEnum.Win_HelpRaider);

            GameObject go = SpawnPlaneFromPool(p.PlanePrefab);
            if (go == null)
            {
                Log.Error("飞机模型不存在    " + p.PlanePrefab);
                return;
            }

            if (p.PlaneId >= 2000 && p.PlaneId <= 2003)
            {
                if (window == null || !((IComponent)window).IsOpen)
                {
                    // The announcement runs six seconds later, and OnShowPlaneIn checks the map
                    // view again at that point.
                    IEnumeratorTool.StartCoroutine(OnShowPlaneIn(p.PlaneId));
                }
            }

            // A pooled object may come back with the scale, position and active state from its
            // last use. It is reset, parked far away and hidden until its setup is finished.
            go.transform.localScale = Vector3.one;
            go.transform.position = new Vector3(10000, 100000, 0);
            go.gameObject.SetActive(false);
            // Both lists stay null for a plane with no route, and PlaneCore.Init then receives
            // false as its last argument.
            List<PathData> linePath = null;
            List<PlaneLocation> points = null;
            //不加载路线说明不用行动，线路就直接原地创建10秒消失
            if (p.RouteId > 0)
            {
                // Find returns null when no config has this id. In that case the object goes
                // straight back to its pool and no plane is registered.
                var path = PathConfigs.Find(s => s.id == p.RouteId);
                if (path == null)
                {
                    Debug.LogError("线路：" + path + "不存在");
                    DeSpawnPlaneFromPool(p.PlanePrefab, go);
                    return;
                }

                linePath = PathConfigs.Find(s => s.id == p.RouteId).points;
                // The JSON round trip builds new PlaneLocation objects, so the scaling and angle
                // changes below never alter the shared PathConfigs data that later planes read.
                points = JsonMapper.ToObject<List<PlaneLocation>>(JsonMapper.ToJson(linePath));
                if (linePath != null && points != null)
                {
                    for (int i = 0; i < points.Count; i++)
                    {
                        {
                            // Moves the origin to pixel (540, 960) and scales into world units.
                            // For example, x = 1080 becomes (1080 − 540) × 0.6944 / 100 = 3.75, y
                            // = 1920 becomes 6.667, and (540, 960) becomes (0, 0).
                            points[i].x = (points[i].x - 540) * WchangeParam / 100F;
                            points[i].y = (points[i].y - 960) * HchangeParam / 100F;
                        }

                        // Below level 30, ids 500–505 and every id from 2000 up get angle 0,
                        // because && binds tighter than ||. Other ids get 180 − angle, so 30
                        // becomes 150. From level 30 up every point gets angle 0.
                        if (p.Level < 30)
                        {
                            if (p.PlaneId >= 500 && p.PlaneId <= 505 || p.PlaneId >= 2000)
                            {
                                points[i].angle = 0;
                            }
                            else
                            {
                                points[i].angle = 180 - points[i].angle;
                            }
                        }
                        else
                        {
                            points[i].angle = 0;
                        }
                    }
                }

                // The plane starts at the first point with that point's angle, so the route needs
                // at least one point. It stays inactive until it is registered at the end of this
                // method.
                go.transform.position = new Vector3(points[0].x, points[0].y, 0);
                go.transform.eulerAngles = new Vector3(0, 0, points[0].angle);
            }
            else
            {
                // A plane without a route is placed at the world origin and shown at once.
                go.transform.position = new Vector3(0, 0, 0);
                go.gameObject.SetActive(true);
            }

            Plane plane = new Plane();
            plane.Go = go;
            plane.PlaneInfo = p;
            plane.PlaneId = p.PlaneId;
            // Image carries the collider, the Spine animation and the PlaneCore for every prefab,
            // so the lookups below depend on each prefab having that child, and also a Text child.
            plane.Image = go.transform.Find("Image");
            go.transform.Find("Text").gameObject.SetActive(false);
            if (p.PlaneId >= 500 && p.PlaneId <= 502)
            {
                //锁住的飞机，不能被打死  
                if (ChargeComponent.Instance.GetRoleVipLevel() >= p.PlaneId - 499)
                {
                    go.transform.Find("Image").GetComponent<CircleCollider2D>().isTrigger = true;
                    go.transform.Find("UnOpen").gameObject.SetActive(false);
                    go.transform.Find("Open").gameObject.SetActive(true);
                }
                else
                {
                    go.transform.Find("Image").GetComponent<CircleCollider2D>().isTrigger = false;
                    go.transform.Find("UnOpen").gameObject.SetActive(true);
                    go.transform.Find("Open").gameObject.SetActive(false);
                }

                // Resets the boss visuals that OnAttackMonsterResult fades and scales during a
                // fight, so a reused pooled object starts with its name fully visible and its boss
                // layer transparent.
                go.transform.Find("Open/Boss").gameObject.SetActive(true);
                go.transform.Find("Open/Name").gameObject.SetActive(true);
                go.transform.Find("Open/Boss").GetComponent<SkeletonAnimation>().skeleton.A = 0;
                go.transform.Find("Image").GetComponent<SkeletonAnimation>().skeleton.A = 1;
                go.transform.Find("Image").GetComponent<SkeletonAnimation>().AnimationState.SetAnimation(0, "ddaii", true);
                go.transform.Find("Open/Name").GetComponent<TextMeshPro>().alpha = 1;
            }

            plane.Path = p.PlanePrefab;
            plane.Index = 0;
            plane.LinePath = linePath;
            // The GameObject is renamed to the ObjectId, which ties the scene object to its
            // PlaneETDic key.
            go.name = p.ObjectId;
            plane.ObjectId = p.ObjectId;
            go.transform.SetParent(GameObject.transform);
            // The step per move gets shorter as Speed rises: Speed 100 gives 0.05 / 1 = 0.05, and
            // Speed 200 gives 0.025. The division is done in double.
            double step = 0.05f / (p.Speed / 100d);

            // A pooled object keeps the PlaneCore from its previous use. That core is destroyed
            // and a new one added, so the old callbacks and route state do not carry over.
            if (go.transform.Find("Image").GetComponent<PlaneCore>() != null)
            {
                Object.Destroy(go.transform.Find("Image").GetComponent<PlaneCore>());
            }

            PlaneCore pc = go.transform.Find("Image").gameObject.AddComponent<PlaneCore>();
            pc.Init(points, p.ObjectId, step, linePath != null);
            // Runs when PlaneCore ends the plane's movement. The ContainsKey check makes it do
            // nothing if a message handler has already removed this ObjectId, so the object is not
            // returned to the pool twice.
            pc.EndAction = () =>
            {
                if (!PlaneETDic.ContainsKey(plane.ObjectId))
                {
                    return;
                }

                Plane finishedPlane = PlaneETDic[plane.ObjectId];
                PlaneETDic.Remove(plane.ObjectId);
                finishedPlane.Dispose();
                DeSpawnPlaneFromPool(finishedPlane.Path, finishedPlane.Go);
            };
            // Hits reported by this plane's PlaneCore are sent to OnCollider2DEnter together with
            // the plane's ObjectId.
            pc.OnCollisionAction = OnCollider2DEnter;
            plane.PlaneCore = pc;
            plane.SetLevel();
            // The plane is registered before it is shown. Add cannot meet a duplicate here,
            // because nothing between the ContainsKey check above and this line waits or yields.
            PlaneETDic.Add(p.ObjectId, plane);
            go.gameObject.SetActive(true);
        }

        /// <summary>
        /// After six seconds this shows the entry window for ids 2000–2003, but only if the player
        /// is still on the map view.
        /// </summary>
        private IEnumerator OnShowPlaneIn(int planeid)
        {
            yield return new WaitForSeconds(6);
            if (!ManagerBase<ScreenViewManager, ScreenViewAttribute>.Inst.MainLayer.CheckCurrentView(ScreenViewEnum.Map))
            {
                yield break;
            }

            ManagerBase<UIManager, UIAttribute>.Inst.ShowWindow(BDFramework.UI.WinEnum.Win_PlaneIn);
            ManagerBase<UIManager, UIAttribute>.Inst.SendMessage(BDFramework.UI.WinEnum.Win_PlaneIn, new UIMessageData(BDFramework.UI.WinMsg.SpecialPlaneIn, planeid.ToString()));
        }

        /// <summary>
        /// Removes a plane that flew off or died. Only when the plane was still registered does it
        /// also restore the normal background and broadcast ChangeBossRound as false.
        /// </summary>
        private void OnPlaneOutOrDie(Actor_PlaneOutOrDie p)
        {
            if (!PlaneETDic.ContainsKey(p.ObjectId))
            {
                return;
            }

            Plane plane = PlaneETDic[p.ObjectId];
            PlaneETDic.Remove(p.ObjectId);
            plane.Dispose();
            DeSpawnPlaneFromPool(plane.Path, plane.Go);
            GameBackgroundComponent.Instance.ChangeBg(false);
            DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.ChangeBossRound);
            DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.ChangeBossRound, false, true);
        }

        /// <summary>
        /// The message itself is not read, so OnAttackMonsterResult can pass null. The warning
        /// effect and sound are skipped while the helper window is open.
        /// </summary>
        private void OnPlaneClear(Actor_PlaneClear p)
        {
            if (!ManagerBase<ScreenViewManager, ScreenViewAttribute>.Inst.MainLayer.CheckCurrentView(ScreenViewEnum.Map))
            {
                return;
            }

            var window = ManagerBase<UIManager, UIAttribute>.Inst.GetWindow(BDFramework.UI.WinEnum.Win_HelpRaider);
            if (window == null || !((IComponent)window).IsOpen)
            {
                EffectFactory.Inst.ShowDiJiLaiXi(Vector3.zero);
                SoundComponent.Instance.PlayClip("Prefabs/Audio/warning");
            }

            foreach (var item in PlaneETDic)
            {
                // Only planes still moving are told to clear. Planes that a one-kill has already
                // stopped are left to their own removal.
                if (item.Value.PlaneCore.IsOnMove)
                    item.Value.PlaneCore.Clear();
            }
        }

        /// <summary>
        /// Handles the server's reply to an attack. It splits into three cases: the plane is
        /// unknown here, the attack succeeded (a one-kill or a hit), or the server returned an
        /// error.
        /// </summary>
        private void OnAttackMonsterResult(Actor_AttackMonster obj)
        {
            if (!ManagerBase<ScreenViewManager, ScreenViewAttribute>.Inst.MainLayer.CheckCurrentView(ScreenViewEnum.Map))
            {
                return;
            }

            // An unknown plane means it is already gone locally, or that another player started
            // something. Replies about the player's own attacks are dropped. Replies from others
            // about monster ids 1000–1002 put this client into the world-boss round.
            if (!PlaneETDic.ContainsKey(obj.PlaneObjectId))
            {
                if (obj.UserId == UserComponent.Instance.User.UserId)
                {
                    return;
                }

                Log.Error("怪物ID是" + obj.MonsterId);
                if (obj.MonsterId >= 1000 && obj.MonsterId <= 1002)
                {
                    Log.Error("进入BOSS");
                    // Entering the round stops movement, empties the spawn queue, disables firing
                    // and clears bullets. OnEnterBoss turns firing back on four seconds later.
                    OnPlaneClear(null);
                    ClearGroup();
                    Game.Scene.GetComponent<LeanTouchComponent>().CanFire = false;
                    Game.Scene.GetComponent<FireComponent>().ClearAllBullet();

                    WorldBossComponent.Instance.BossId = (int)obj.MonsterId;
                    WorldBossComponent.Instance.MaxHp = (int)obj.MonsterHp;
                    WorldBossComponent.Instance.CurrentHp = (int)obj.MonsterVariationHp;
                    WorldBossComponent.Instance.RoundCountDownTime = obj.PerTime;
                    // The countdown is the number of seconds from now to the parsed TotalRunTime.
                    // A time 90 s ahead gives 90, and a time already past gives a negative value.
                    // DateTime.Parse throws if the text cannot be parsed.
                    WorldBossComponent.Instance.TotalCountDownTime = (int)(DateTime.Parse(obj.TotalRunTime) - DateTime.Now).TotalSeconds;
                    WorldBossComponent.Instance.CurrentRedDiamondReward = (int)obj.RedDiamond;
                    SoundComponent.Instance.PlayClip("Prefabs/Audio/bossenter");
                    IEnumeratorTool.StartCoroutine(OnEnterBoss());
                }

                return;
            }

            Plane plane = PlaneETDic[obj.PlaneObjectId];
            if (obj.Error == ErrorCode.ERR_Success)
            {
                if (obj.IsOneKill)
                {
                    // A boss plane (1000–1002) is never removed by a one-kill. When there are
                    // drops it plays hit_1 and then goes back to an idle loop, updates the HP and
                    // broadcasts the whole reply as BossDrop.
                    if (plane.PlaneId >= 1000 && plane.PlaneId <= 1002)
                    {
                        if (obj.DropItems.Count > 0)
                        {
                            plane.Go.transform.Find("Image").GetComponent<SkeletonAnimation>().AnimationState.SetAnimation(0, "hit_1", false)
                                .Complete += p =>
                            {
                                plane.Go.transform.Find("Image").GetComponent<SkeletonAnimation>().AnimationState.SetAnimation(0, "idle", true);
                            };
                            EffectFactory.Inst.ShowEffect("bossbaozha", plane.Go.transform.position);
                            SoundComponent.Instance.PlayClip("Prefabs/Audio/bossboom", 0.1f);
                            WorldBossComponent.Instance.CurrentHp = (int)obj.MonsterVariationHp;
                            DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.BossDrop);
                            DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.BossDrop, obj, true);
                        }

                        return;
                    }

                    // Ids 503–505 hand over to SpecialPlaneControl, which also removes the plane.
                    if (plane.PlaneId >= 503 && plane.PlaneId <= 505)
                    {
                        SpecialPlaneControl(plane, obj.Gold);
                        return;
                    }

                    // From here on the plane is hidden and stopped at once, and it is removed
                    // after its reward effects are shown at its last position.
                    plane.Go.gameObject.SetActive(false);
                    plane.PlaneCore.IsOnMove = false;


                    // The coin count grows by one for every five levels, with a cap of 10. Level 0
                    // gives 1, level 12 gives 3, and level 45 or higher gives 10. Coins fly only
                    // for the player's own kills.
                    var boomCount = obj.Level / 5 + 1;
                    boomCount = boomCount >= 10 ? 10 : boomCount;
                    if (obj.UserId == UserComponent.Instance.User.UserId)
                    {
                        FlyingComponent.Instance.ShowCoins(plane.Go.transform.position, boomCount);
                    }
                    //大金币
                    if (plane.PlaneId == 2001)
                    {
                        plane.Go.gameObject.SetActive(false);
                        plane.PlaneCore.IsOnMove = false;
                        SoundComponent.Instance.PlayClip("Prefabs/Audio/biggold");

                        // Plane 2001 also opens the special-reward window with the gold amount.
                        // The three tiers below all need PlaneId < 2000, so they never apply to
                        // it.
                        ManagerBase<UIManager, UIAttribute>.Inst.ShowWindow(BDFramework.UI.WinEnum.Win_SpecialGet);

                        var msg = new UIMessageData(BDFramework.UI.WinMsg.SpecialGet, obj.Gold.ToString());
                        ManagerBase<UIManager, UIAttribute>.Inst.SendMessage(BDFramework.UI.WinEnum.Win_SpecialGet, msg);
                    }

                    // The reward display depends on level. Level 10 and below gets the small
                    // number effect, levels 11–79 get the mid-size coin effect, and 80 and up get
                    // the large one, which depends on the player's skin.
                    if (obj.Level <= 10 && plane.PlaneId < 2000)
                    {
                        EffectFactory.Inst.ShowEffect("baozha", plane.Go.transform.position);
                        EffectFactory.Inst.ShowEffect("jinbibaozha", plane.Go.transform.position, "animation", 1.1f);
                        //sound
                        ShowGoldNum(plane.Go.transform.position, obj.Gold, obj.UserId == UserComponent.Instance.User.UserId);
                        SoundComponent.Instance.PlayClip("Prefabs/Audio/gold", 0.4f);
                    }
                    else if (obj.Level < 80 && plane.PlaneId < 2000)
                    {
                        EffectFactory.Inst.ShowEffect("baozha", plane.Go.transform.position);
                        ShowXiaoBossJinbiGold(plane.Go.transform.position, obj.Gold, obj.UserId == UserComponent.Instance.User.UserId);
                        SoundComponent.Instance.PlayClip("Prefabs/Audio/midgold");
                    }
                    else if (plane.PlaneId < 2000)
                    {
                        EffectFactory.Inst.ShowEffect("baozha", plane.Go.transform.position);
                        string SkinId = Game.Scene.GetComponent<PlayerComponent>().SkinId;

                        // Skin "1001" has its own effect name. ShowJinbiGold then plays
                        // "animation" for it, while the default "bossjinbi" plays "bao".
                        switch (SkinId)
                        {
                            case "1001":
                                ShowJinbiGold("bossjinbi1001", plane.Go.transform.position, obj.Gold.ToString(), 2.0f,
                               (obj.UserId == UserComponent.Instance.User.UserId));
                                break;
                            default:
                                ShowJinbiGold("bossjinbi", plane.Go.transform.position, obj.Gold.ToString(), 2.0f,
                                (obj.UserId == UserComponent.Instance.User.UserId));
                                break;
                        }
                  
                        SoundComponent.Instance.PlayClip("Prefabs/Audio/biggold");
                    }

                    // The plane is parked off-screen before it goes back to the pool, so a later
                    // spawn does not flash at the old position.
                    plane.Go.transform.position = new Vector3(10000, 100000, 0);
                    PlaneETDic.Remove(obj.PlaneObjectId);
                    plane.Dispose();
                    DeSpawnPlaneFromPool(plane.Path, plane.Go);
                }
                else
                {
                    // A hit that does not kill ids 500–502 either updates the boss reveal or, when
                    // the server reports IsDead, starts the world-boss round.
                    if (plane.PlaneId >= 500 && plane.PlaneId <= 502)
                    {
                        if (!obj.IsDead)
                        {
                            // BossActionPercent crossfades the boss layer against the name and
                            // shrinks the plane. With 0.25, the boss alpha is 0.25, the name alpha
                            // is 0.75 and the scale is 1.75. OnNewPlane undoes all three when the
                            // object is reused.
                            plane.Go.transform.Find("Open/Boss").GetComponent<SkeletonAnimation>().skeleton.A = (float)(obj.BossActionPercent);
                            plane.Go.transform.Find("Open/Name").GetComponent<TextMeshPro>().alpha = (float)(1 - obj.BossActionPercent);
                            plane.Go.transform.localScale = new Vector3((float)(2 - obj.BossActionPercent), (float)(2 - obj.BossActionPercent),
                                (float)(2 - obj.BossActionPercent));
                        }
                        else
                        {
                            ClearGroup();
                            Game.Scene.GetComponent<LeanTouchComponent>().CanFire = false;
                            Game.Scene.GetComponent<FireComponent>().ClearAllBullet();
                            plane.Go.transform.Find("Open/Boss").gameObject.SetActive(false);
                            plane.Go.transform.Find("Open/Name").gameObject.SetActive(false);
                            // Every other moving plane is removed. The keys are gathered first so
                            // the dictionary is not changed during enumeration, and the dying
                            // plane is skipped so it can play its animation.
                            List<string> keys = new List<string>();
                            foreach (var item in PlaneETDic)
                            {
                                if (item.Value.PlaneCore.IsOnMove && item.Value.ObjectId != plane.ObjectId)
                                {
                                    keys.Add(item.Key);
                                }
                            }

                            foreach (var item in keys)
                            {
                                if (PlaneETDic.ContainsKey(item))
                                {
                                    Plane otherPlane = PlaneETDic[item];
                                    PlaneETDic.Remove(item);
                                    otherPlane.Go.transform.position = new Vector3(10000, 100000, 0);
                                    otherPlane.Dispose();
                                    DeSpawnPlaneFromPool(otherPlane.Path, otherPlane.Go);
                                }
                            }

                            WorldBossComponent.Instance.BossId = (int)obj.MonsterId;
                            WorldBossComponent.Instance.MaxHp = (int)obj.MonsterHp;
                            WorldBossComponent.Instance.CurrentHp = (int)obj.MonsterVariationHp;
                            WorldBossComponent.Instance.RoundCountDownTime = obj.PerTime;
                            WorldBossComponent.Instance.TotalCountDownTime = (int)(DateTime.Parse(obj.TotalRunTime) - DateTime.Now).TotalSeconds;
                            WorldBossComponent.Instance.CurrentRedDiamondReward = (int)obj.RedDiamond;
                            SoundComponent.Instance.PlayClip("Prefabs/Audio/bossenter");
                            // The plane stays registered until the "ddaiii" animation completes.
                            // Only then is it parked, removed and despawned.
                            plane.Go.transform.Find("Image").GetComponent<SkeletonAnimation>().AnimationState.SetAnimation(0, "ddaiii", false)
                                .Complete += p =>
                            {
                                plane.Go.transform.position = new Vector3(10000, 100000, 0);
                                PlaneETDic.Remove(obj.PlaneObjectId);
                                plane.Dispose();
                                DeSpawnPlaneFromPool(plane.Path, plane.Go);
                            };
                            IEnumeratorTool.StartCoroutine(OnEnterBoss());
                        }
                    }

                    if (plane.PlaneId >= 1000 && plane.PlaneId <= 1002)
                    {
                        // Hits on boss planes sometimes play a short reaction before going back to
                        // idle: a roll of 1–2 plays walk, 3–4 attack and 5–6 stun. Any higher roll
                        // leaves the current animation running.
                        int i = ETModel.RandomHelper.RandomNumber(1, 100);
                        if (i <= 2)
                        {
                            plane.Go.transform.Find("Image").GetComponent<SkeletonAnimation>().AnimationState.SetAnimation(0, "walk", false)
                                .Complete += p =>
                            {
                                plane.Go.transform.Find("Image").GetComponent<SkeletonAnimation>().AnimationState.SetAnimation(0, "idle", true);
                            };
                        }
                        else if (i <= 4)
                        {
                            plane.Go.transform.Find("Image").GetComponent<SkeletonAnimation>().AnimationState.SetAnimation(0, "attack", false)
                                .Complete += p =>
                            {
                                plane.Go.transform.Find("Image").GetComponent<SkeletonAnimation>().AnimationState.SetAnimation(0, "idle", true);
                            };
                        }
                        else if (i <= 6)
                        {
                            plane.Go.transform.Find("Image").GetComponent<SkeletonAnimation>().AnimationState.SetAnimation(0, "stun", false)
                                .Complete += p =>
                            {
                                plane.Go.transform.Find("Image").GetComponent<SkeletonAnimation>().AnimationState.SetAnimation(0, "idle", true);
                            };
                        }
                    }

                    // Ids 2000, 2002 and 2003 go away on any successful hit that is not a kill. Id
                    // 2001 stays until a one-kill.
                    if (plane.PlaneId == 2000)
                    {
                        plane.Go.transform.position = new Vector3(10000, 100000, 0);
                        PlaneETDic.Remove(obj.PlaneObjectId);
                        plane.Dispose();
                        DeSpawnPlaneFromPool(plane.Path, plane.Go);
                    }

                    if (plane.PlaneId == 2002)
                    {
                        plane.Go.transform.position = new Vector3(10000, 100000, 0);
                        PlaneETDic.Remove(obj.PlaneObjectId);
                        plane.Dispose();
                        DeSpawnPlaneFromPool(plane.Path, plane.Go);
                    }

                    if (plane.PlaneId == 2003)
                    {
                        plane.Go.transform.position = new Vector3(10000, 100000, 0);
                        PlaneETDic.Remove(obj.PlaneObjectId);
                        plane.Dispose();
                        DeSpawnPlaneFromPool(plane.Path, plane.Go);
                    }
                }
            }
            else
            {
                // Error 300101 tries to step the equipped cannon multiple down by one id. For
                // example, with id 5 equipped it asks the server to equip id 4. When no lower id
                // exists, it opens the discount store and broadcasts AutoAttackChange as false.
                if (obj.Error == 300101)
                {
                    FlyingComponent.Instance.ShowTips("金币不足");

                    var currentCanonMulipleInfo = MapHelper.GetEquipedCannonMultipleInfo();
                    CannonMultipleInfo canonMulipleInfo = null;
                    foreach (var item in MapHelper.CannonMultipleInfos)
                    {
                        if (item.CannonMultipleId == (currentCanonMulipleInfo.CannonMultipleId - 1))
                        {
                            canonMulipleInfo = item;
                            break;
                        }
                    }

                    if (canonMulipleInfo != null)
                    {
                        SessionComponent.Instance.Session.Send(new Actor_CannonMultipleEquip()
                        {
                            CannonMultipleId = canonMulipleInfo.CannonMultipleId
                        });
                    }
                    else
                    {
                        ManagerBase<UIManager, UIAttribute>.Inst.ShowWindow(BDFramework.UI.WinEnum.Win_DiscountStore, true, UILayer.Center);
                        #region 连点停止和清空通知显示高倍炮界面
                        DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer,
                            Msg.AutoAttackChange);
                        DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer,
                            Msg.AutoAttackChange, false, true);
                        #endregion
                    }
                    return;
                }

                // Any other error shows the server's message and removes the plane. For boss ids
                // 1000–1002 it first restores the normal background and ends the boss round.
                FlyingComponent.Instance.ShowTips(obj.Message);
                if (!PlaneETDic.ContainsKey(obj.PlaneObjectId))
                {
                    return;
                }

                Plane hitPlane = PlaneETDic[obj.PlaneObjectId];
                if (hitPlane.PlaneId >= 1000 && hitPlane.PlaneId <= 1002)
                {
                    GameBackgroundComponent.Instance.ChangeBg(false);
                    DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.ChangeBossRound);
                    DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.ChangeBossRound, false, true);
                }

                PlaneETDic.Remove(obj.PlaneObjectId);
                hitPlane.Go.transform.position = new Vector3(10000, 100000, 0);
                hitPlane.Dispose();
                DeSpawnPlaneFromPool(hitPlane.Path, hitPlane.Go);
            }
        }

        /// <summary>
        /// Shows the floating "+value" number at pos. Yellow-to-orange text marks the local
        /// player's reward and white-to-grey marks another player's. The effect goes back to the
        /// effect pool when its tween ends.
        /// </summary>
        public void ShowGoldNum(Vector3 pos, long value, bool isMy)
        {
            ETModel.EffectComponent Effects = ETModel.Game.Scene.GetComponent<ETModel.EffectComponent>();
            GameObject effectObj = Effects.GetEffect("shuzi");
            effectObj.gameObject.SetActive(true);
            effectObj.transform.position = pos;
            effectObj.transform.Find("Text").GetComponent<TextMeshPro>().text = "+" + value.ToString();


            List<Vector3> path = new List<Vector3>();
            path.Clear();
            // The number moves 1 unit up, back down, 0.3 up and back again. The repeated pos
            // points add no further movement, and the whole path runs over one second.
            path.Add(pos);
            path.Add(new Vector3(pos.x, pos.y + 1f, 0));
            path.Add(pos);
            path.Add(new Vector3(pos.x, pos.y + 0.3f, 0));
            path.Add(pos);
            path.Add(pos);
            path.Add(pos);
            path.Add(pos);
            path.Add(pos);
            path.Add(pos);
            path.Add(pos);

            Sequence seque = DOTween.Sequence();

            seque.Append(effectObj.transform.DOPath(path.ToArray(), 1f, PathType.Linear, PathMode.Sideways2D));
            // The callback comes after the path in the sequence, so the object is recycled only
            // once the movement has finished.
            seque.AppendCallback(() =>
            {
                Effects.Recycle("shuzi", effectObj);
            });

            if (isMy)
            {
                effectObj.transform.Find("Text").GetComponent<TextMeshPro>().colorGradient =
                    new VertexGradient(new Color(1f, 1f, 0.23921569f, 1), new Color(1f, 1f, 0.23921569f, 1),
                        new Color(0.8784314f, 0.50980395f, 0.019607844f, 1), new Color(0.8784314f, 0.50980395f, 0.019607844f, 1));
            }
            else
            {
                effectObj.transform.Find("Text").GetComponent<TextMeshPro>().colorGradient =
                    new VertexGradient(new Color(1f, 1f, 1f, 1), new Color(1f, 1f, 1f, 1),
                        new Color(0.62352943f, 0.62352943f, 0.62352943f, 1), new Color(0.62352943f, 0.62352943f, 0.62352943f, 1));
            }
        }

        /// <summary>
        /// The mid-size coin effect plays its Spine animation once and goes back to the pool after
        /// a fixed 1.8 seconds, in the same text colours as ShowGoldNum.
        /// </summary>
        public void ShowXiaoBossJinbiGold(Vector3 pos, long value, bool isMy)
        {
            ETModel.EffectComponent effectComponent = ETModel.Game.Scene.GetComponent<ETModel.EffectComponent>();
            GameObject effectObj = effectComponent.GetEffect("xiaobossjinbi");
            effectObj.gameObject.SetActive(true);
            effectObj.transform.position = pos;
            effectObj.transform.Find("Text").GetComponent<TextMeshPro>().text = "+" + value.ToString();

            effectObj.transform.Find("Spine").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "animation", false);
            IEnumeratorTool.StartCoroutine(Recycle("xiaobossjinbi", effectObj, 1.8f));
            if (isMy)
            {
                effectObj.transform.Find("Text").GetComponent<TextMeshPro>().colorGradient =
                    new VertexGradient(new Color(1f, 1f, 0.23921569f, 1), new Color(1f, 1f, 0.23921569f, 1),
                        new Color(0.8784314f, 0.50980395f, 0.019607844f, 1), new Color(0.8784314f, 0.50980395f, 0.019607844f, 1));
            }
            else
            {
                effectObj.transform.Find("Text").GetComponent<TextMeshPro>().colorGradient =
                    new VertexGradient(new Color(1f, 1f, 1f, 1), new Color(1f, 1f, 1f, 1),
                        new Color(0.62352943f, 0.62352943f, 0.62352943f, 1), new Color(0.62352943f, 0.62352943f, 0.62352943f, 1));
            }
        }

        /// <summary>
        /// The effect named name is shown with the "+value" text and returned to the pool after
        /// delay seconds. Only the exact name "bossjinbi" plays "bao"; every other name plays
        /// "animation".
        /// </summary>
        public void ShowJinbiGold(string name, Vector3 pos, string value, float delay, bool isMy)
        {
            ETModel.EffectComponent effectComponent = ETModel.Game.Scene.GetComponent<ETModel.EffectComponent>();
            GameObject effectObj = effectComponent.GetEffect(name);
            effectObj.gameObject.SetActive(true);
            effectObj.transform.position = pos;
            effectObj.transform.Find("Text").GetComponent<TextMeshPro>().text = "+" + value;

            string animationName = "animation";
            if (name == "bossjinbi") animationName = "bao";

            effectObj.transform.Find("Spine").GetComponent<SkeletonAnimation>().state.SetAnimation(0, animationName, false);
            IEnumeratorTool.StartCoroutine(Recycle(name, effectObj, delay));

            if (isMy)
            {
                effectObj.transform.Find("Text").GetComponent<TextMeshPro>().colorGradient =
                    new VertexGradient(new Color(1f, 1f, 0.23921569f, 1), new Color(1f, 1f, 0.23921569f, 1),
                        new Color(0.8784314f, 0.50980395f, 0.019607844f, 1), new Color(0.8784314f, 0.50980395f, 0.019607844f, 1));
            }
            else
            {
                effectObj.transform.Find("Text").GetComponent<TextMeshPro>().colorGradient =
                    new VertexGradient(new Color(1f, 1f, 1f, 1), new Color(1f, 1f, 1f, 1),
                        new Color(0.62352943f, 0.62352943f, 0.62352943f, 1), new Color(0.62352943f, 0.62352943f, 0.62352943f, 1));
            }
        }

        /// <summary>
        /// Returns the effect to the pool after time seconds. Unity's == on a destroyed object also
        /// counts as null, so an object destroyed during the wait is skipped.
        /// </summary>
        private IEnumerator Recycle(string effectName, GameObject effectObj, float time)
        {
            yield return new WaitForSeconds(time);
            if (effectObj != null)
                ETModel.Game.Scene.GetComponent<ETModel.EffectComponent>().Recycle(effectName, effectObj);
        }

        /// <summary>
        /// Same wait and null check as Recycle.
        /// </summary>
        private IEnumerator EffectRecycle(string effectName, GameObject effectObj, float time)
        {
            yield return new WaitForSeconds(time);
            if (effectObj != null)
                ETModel.Game.Scene.GetComponent<ETModel.EffectComponent>().Recycle(effectName, effectObj);
        }
        /// <summary>
        /// Maps ids 503–505 to level 1–3, which picks the sound and effect names. Level 3 plays
        /// skill2 and the others skill1. The delay is 1.3 s for level 2 and 2.23 s otherwise. The
        /// plane itself is removed at once, and the reward follows after the delay.
        /// </summary>
        private void SpecialPlaneControl(Plane plane, long gold)
        {
            int level = plane.PlaneId - 502;
            string animation="skill1";
            if (level == 3)
                animation = "skill2";
            float delay = 2.23f;
            if (level==2)
                delay = 1.3f;
            if (level == 3)
                delay = 2.23f;

            SoundComponent.Instance.PlayClip("Prefabs/Audio/bosshelp" + level, 1f);
            EffectFactory.Inst.ShowEffect("boss" + level + "effect", Vector3.zero, animation, delay);

            // The reward coroutine gets the same delay as the effect. The gold is cast to int for
            // the window text.
            IEnumeratorTool.StartCoroutine(OnShowSpecialPlaneGetGold(delay, (int)gold));

            plane.Go.transform.position = new Vector3(10000, 100000, 0);
            PlaneETDic.Remove(plane.ObjectId);
            plane.Dispose();
            DeSpawnPlaneFromPool(plane.Path, plane.Go);
        }

        IEnumerator OnShowSpecialPlaneGetGold(float time, int gold)
        {
            yield return new WaitForSeconds(time);
            SoundComponent.Instance.PlayClip("Prefabs/Audio/bossboom", 0.3f);

            // After the effect, every live plane at level 99 or below is removed with an
            // explosion, and the special-reward window shows the gold.
            Game.Scene.GetComponent<PlaneComponent>().ClearAllPlane(99);

            ManagerBase<UIManager, UIAttribute>.Inst.ShowWindow(BDFramework.UI.WinEnum.Win_SpecialGet);
            var msg = new UIMessageData(BDFramework.UI.WinMsg.SpecialGet, gold.ToString());
            ManagerBase<UIManager, UIAttribute>.Inst.SendMessage(BDFramework.UI.WinEnum.Win_SpecialGet, msg);
        }

        /// <summary>
        /// Closes the entry into a boss round after four seconds: the boss background comes up,
        /// firing is re-enabled and ChangeBossRound is broadcast as true.
        /// </summary>
        IEnumerator OnEnterBoss()
        {
            yield return new WaitForSeconds(4);
            GameBackgroundComponent.Instance.ChangeBg(true);
            Game.Scene.GetComponent<LeanTouchComponent>().CanFire = true;
            DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.ChangeBossRound);
            DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.ChangeBossRound, true, true);
        }


        /// <summary>
        /// obj is the bullet's collider. Its parent holds the Bullet component and is named by the
        /// key used in FireComponent.BulletGameObject.
        /// </summary>
        private void OnCollider2DEnter(Collider2D obj, string PlaneObjId)
        {
            if (!PlaneETDic.ContainsKey(PlaneObjId))
            {
                return;
            }

            // Planes with a SpriteRenderer flash red for 0.2 s and then fade back to white over
            // 0.2 s. Without a sprite, planes outside 1000–1999 get a short scale pulse, and boss
            // planes get no visual feedback.
            PlaneETDic[PlaneObjId].OnCollider2D();
            SpriteRenderer spr = PlaneETDic[PlaneObjId].Go.transform.Find("Image").GetComponent<SpriteRenderer>();
            if (spr != null)
            {
                spr.DOColor(new Color(246 / 255f, 76 / 255f, 76 / 255f), 0.2f).onComplete += () =>
                {
                    spr.DOColor(new Color(255 / 255f, 255 / 255f, 255 / 255f), 0.2f);
                };
            }
            else if (PlaneETDic[PlaneObjId].PlaneId < 1000 || PlaneETDic[PlaneObjId].PlaneId >= 2000)
            {
                // The pulse goes from the x scale to the y scale plus 0.05. At scale 1 it grows to
                // 1.05 and returns to 1, over 0.1 s in total.
                float startScale = PlaneETDic[PlaneObjId].Go.transform.localScale.x;
                float endScale = PlaneETDic[PlaneObjId].Go.transform.localScale.y + 0.05f;
                // The plane may be gone from the dictionary when the pulse ends; its transform still scales back.
                Transform planeTransform = PlaneETDic[PlaneObjId].Go.transform;

                planeTransform.DOScale(endScale, 0.05f).onComplete += () =>
                {
                    planeTransform.DOScale(startScale, 0.05f);
                };
            }

            // The hit effect appears at the bullet's position, not the plane's. Skin "1001" has
            // its own effect and animation names.
            string SkinId = Game.Scene.GetComponent<PlayerComponent>().SkinId;

            switch (SkinId)
            {
                case "1001":
                    EffectFactory.Inst.ShowEffect("wang1001", (obj).transform.position, "animation", 1.1f);
                    break;
                default:
                    EffectFactory.Inst.ShowEffect("wang", (obj).transform.position, "wang1", 1.1f);
                    break;
            }

            // Only bullets registered in FireComponent and owned by the local user send an attack
            // request. Only those bullets also change the local red-packet progress, gold and
            // activity counters. Other players' bullets still show the hit effects.
            if (Game.Scene.GetComponent<FireComponent>().BulletGameObject.TryGetValue((obj.transform.parent.gameObject).name, out BulletM b))
            {
                if (b.UserId == UserComponent.Instance.User.UserId)
                {
                    SessionComponent.Instance.Session.Send(new Actor_AttackMonster()
                    {
                        PlaneObjectId = PlaneObjId
                    });

                    UpdateRedPacktetProgress();
                    UpdateGoldAndUnLockPercent();
                    UpdateNewUserActivityExp();
                }
            }

            // The bullet's own reaction runs last, after the plane has already reacted and the
            // request has been sent.
            obj.transform.parent.GetComponent<Bullet>().TriggerAction?.Invoke(obj.transform);
        }

        /// <summary>
        /// Broadcasts the equipped cannon's Level as activity experience. Nothing is sent when no
        /// cannon multiple is equipped.
        /// </summary>
        public void UpdateNewUserActivityExp()
        {
            var CannoMultipleInfo = MapHelper.GetEquipedCannonMultipleInfo();
            if (CannoMultipleInfo == null)
            {
                return;
            }

            DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer,
                Msg.C2C_UpdateNewUserActivityExp);
            DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer,
                Msg.C2C_UpdateNewUserActivityExp, CannoMultipleInfo.Level, true);
        }

        /// <summary>
        /// 发射炮弹时，客户端数值控制
        /// </summary>
        private void UpdateGoldAndUnLockPercent()
        {
            var CannoMultipleInfo = MapHelper.GetEquipedCannonMultipleInfo();
            if (CannoMultipleInfo == null)
            {
                return;
            }

            // The gold is charged locally right away by the cannon's Level and floored at zero: 30
            // gold with a level 50 cannon leaves 0. The amount is then published on the
            // "UpdateGold" service.
            UserComponent.Instance.User.Gold -= CannoMultipleInfo.Level;
            UserComponent.Instance.User.Gold = UserComponent.Instance.User.Gold < 0 ? 0 : UserComponent.Instance.User.Gold;

            //界面和金币数值控制
            Actor_UpdateUserGold p = new Actor_UpdateUserGold();
            p.AllGold = UserComponent.Instance.User.Gold;
            var service = DataListenerServer.GetService("UpdateGold");
            DataListenerTools.AddData(service, Msg.UpdateGold);
            DataListenerTools.SetData(service, Msg.UpdateGold, p, true);
        }

        /// <summary>
        /// 更新红包进度
        /// </summary>
        private void UpdateRedPacktetProgress()
        {
            // Publishes a fixed 0 under RedPocketProgressClient for each of the player's hits.
            DataListenerTools.AddData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.RedPocketProgressClient);
            DataListenerTools.SetData(DataListenerComponent.Instance.CustomDataListenerServer, Msg.RedPocketProgressClient, 0, true);
        }

        /// <summary>
        /// 添加一种类型的对象池
        /// </summary>
        public void AddPlaneToPool(string path, int num = 30)
        {
            // Does nothing if a pool for the path already exists, so repeat calls, including each
            // SpawnPlaneFromPool, are cheap and the first size given wins.
            if (!PlaneObjectPool.ContainsKey(path))
            {
                GameObject go = new GameObject(path);
                go.transform.SetParent(GameObject.transform);
                // The pool stays disabled while its Prefab and limits are set, and is enabled only
                // after everything is configured.
                LeanGameObjectPool leanGameObjectPool = go.AddComponent<LeanGameObjectPool>();
                leanGameObjectPool.enabled = false;
                leanGameObjectPool.Prefab = BResources.Load<GameObject>(path);
                leanGameObjectPool.Notification = LeanGameObjectPool.NotificationType.IPoolable;
                // With Preload and Capacity both set to num, num clones are made up front and at
                // most num exist. With Recycle on, a spawn at capacity reuses an already spawned
                // clone instead of adding more.
                leanGameObjectPool.Preload = num;
                leanGameObjectPool.Capacity = num;
                leanGameObjectPool.Recycle = true;
                leanGameObjectPool.Persist = false;
                leanGameObjectPool.Stamp = false;
                leanGameObjectPool.Warnings = false;
                leanGameObjectPool.enabled = true;
                PlaneObjectPool.Add(path, leanGameObjectPool);
            }
        }

        /// <summary>
        /// 从对象池获取GameObject
        /// </summary>
        public GameObject SpawnPlaneFromPool(string path)
        {
            // An unknown path first gets a pool of 30, so the else branch below is reached only if
            // the pool could not be added.
            AddPlaneToPool(path, 30);//没有此池则添加
            GameObject gobj = null;
            if (PlaneObjectPool.TryGetValue(path, out LeanGameObjectPool pool))
            {
                // Clones spawn far outside the view. OnNewPlane then parks, positions and
                // activates them itself.
                gobj = pool.Spawn(new Vector3(100000, 1000000, 0), Quaternion.identity);
            }
            else
            {
                BDebug.LogError("对象池中不存在GameObject:" + path);
            }

            return gobj;
        }

        /// <summary>
        /// 将GameObject放回到对象池
        /// </summary>
        public bool DeSpawnPlaneFromPool(string path, GameObject gobj)
        {
            // Despawn with a delay of 0 returns the object at once. A path without a pool is only
            // logged, and the object stays where it is.
            if (PlaneObjectPool.TryGetValue(path, out LeanGameObjectPool pool))
            {
                pool.Despawn(gobj, 0);
            }
            else
            {
                BDebug.LogError("对象池中不存在GameObject:" + path);
            }

            // The GameObject converts to bool through Unity's implicit operator, so the result is
            // true for any live object, whether or not a pool was found.
            return gobj;
        }
    }
}
