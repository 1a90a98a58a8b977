/*
 * Owns the local player's plane and one mirrored plane for a second player, and keeps their Spine
 * animations and positions in step with server messages. Awake spawns the local plane and
 * registers listeners for auto-attack changes and for user-state, location and skill messages. It
 * also starts two endless coroutines: one sends the local position while the plane moves, and one
 * fires for the second player while its fire flag is set. User-state messages create, reskin or
 * destroy the second plane and toggle its flags, which the fire coroutine reads. Skins 1001 to
 * 1003 use a different set of clip names from all other skins.
 */
using BDFramework.DataListener;
using ETModel.Protocol;
using Lean.Touch;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using ETModel;
using BDFramework.Mgr;
using BDFramework.ResourceMgr;
using BDFramework.ScreenView;
using Spine;

namespace ETHotfix
{
    [ObjectSystem]
    public class PlayerComponentSystem : AwakeSystem<PlayerComponent>
    {
        public override void Awake(PlayerComponent self)
        {
            self.Awake();
        }
    }

    public class PlayerComponent : Component
    {
        public GameObject PlayerObj;

        /// <summary>
        /// The second player's plane; null until CreatePlayer runs, and null again after
        /// RemovePlayer destroys it, through Unity's overloaded null check.
        /// </summary>
        public GameObject PlayerObj2;

        /// <summary>
        /// Suffix of the active Spine child's name; the animation switches below choose clip names
        /// from it.
        /// </summary>
        public string SkinId = "";

        private SkeletonAnimation PlayerSkeletonAnimation;

        private SkeletonAnimation PlayerSkeletonAnimation2;

        /// <summary>
        /// These fields mirror the second player's state from AyncUserInfo and AyncSkill messages,
        /// and OtherFire reads them.
        /// </summary>
        public bool Player2Fire;

        public bool Player2IsKuangBao;

        public bool Player2IsQiShe;

        public int Player2SkinId;


        /// <summary>
        /// Last position sent by PlaneMove; it starts equal to the spawn position, so nothing is
        /// sent until the plane moves.
        /// </summary>
        public Vector3 currentPosition = new Vector3(0, -2.5f, 0);

        public void Awake()
        {
            var player = BResources.Load<GameObject>("Prefabs/Player/player1");
            this.PlayerObj = GameObject.Instantiate(player);
            this.PlayerObj.transform.SetParent(this.GameObject.transform);
            this.PlayerObj.transform.localPosition = new Vector3(0, -2.5f, 0);
            // Selects the child named "Spine" with no suffix as the starting skin.
            this.SetSkinId("");

            // Turning auto-attack on plays the berserk clip or the normal clip; turning it off
            // changes nothing here.
            DataListenerTools.AddListener(DataListenerComponent.Instance.CustomDataListenerServer, Msg.AutoAttackChange, (p) =>
            {
                if ((bool)p)
                {
                    if (Game.Scene.GetComponent<LeanTouchComponent>().IsKuangBao)
                    {
                        StartKuangBao();
                    }
                    else
                    {
                        SetNormalAnimation();
                    }
                }
            });
            //为其他玩家服务
            DataListenerTools.AddListener<Actor_AyncUserInfo>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AyncUserInfo, (p) =>
            {
                //自己是离开
                if (p.UserId == UserComponent.Instance.User.UserId)
                {
                    // State 1 for the local user means it is leaving, so the mirrored plane is
                    // removed; any other state about the local user is ignored.
                    if (p.UserState == 1)
                    {
                        RemovePlayer(0);
                    }
                    return;
                }
                //别人上线
                if (p.UserState == 0)
                {
                    // A newly joined player starts idle and without buffs.
                    this.Player2Fire = false;
                    this.Player2IsKuangBao = false;
                    this.Player2IsQiShe = false;
                    CreatePlayer(p.UserId, p.SkinId);
                    this.Player2SkinId = p.SkinId;
                    // Sends the local position at once, because PlaneMove only sends on movement
                    // and the newcomer would otherwise not see this plane until it moves.
                    Vector3 v = this.PlayerObj.transform.localPosition;
                    SessionComponent.Instance.Session.Send(new Actor_AyncLocation() { AyncType = 0, LocationX = v.x, LocationY = v.y });
                }
                else if (p.UserState == 1)
                {
                    this.Player2Fire = false;
                    this.Player2IsKuangBao = false;
                    this.Player2IsQiShe = false;
                    //别人下线了
                    RemovePlayer(p.UserId);
                }
                else if (p.UserState == 2) //开始攻击
                {
                    this.Player2Fire = true;
                }
                else if (p.UserState == 3) //停止开火
                {
                    this.Player2Fire = false;
                }
                else if (p.UserState == 4) //新增皮肤
                {
                    CreatePlayer(p.UserId, p.SkinId);
                    // Player2SkinId is updated so that later skill messages choose the clip names
                    // for the new skin.
                    this.Player2SkinId = p.SkinId;
                }
            });
            // Location messages about the local user are dropped; all others move the mirrored
            // plane.
            DataListenerTools.AddListener<Actor_AyncLocation>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AyncLocation, (p) =>
            {
                if (p.UserId == UserComponent.Instance.User.UserId)
                {
                    return;
                }
                AyncLocation(p.UserId, p.LocationX, p.LocationY);
            });
            DataListenerTools.AddListener<Actor_AyncSkill>(DataListenerComponent.Instance.ProtoDataListenerServer, Msg.AyncSkill, (p) =>
            {
                if (p.UserId == UserComponent.Instance.User.UserId)
                {
                    return;
                }
                if (p.SkillId == 101)
                {
                    // SkillState 0 means start and any other value means end. For example, state 0
                    // with skin 1002 plays furious, and state 1 plays fire.
                    this.Player2IsKuangBao = p.SkillState == 0 ? true : false;
                    if (Player2IsKuangBao)
                    {
                        // Skins 1001 to 1003 use the furious/fire clip names, as the local skin does.
                        // Every other skin falls back to kai3/da3.
                        if (Player2SkinId >= 1001 && Player2SkinId <= 1003) //皮肤不一样
                        {
                            this.PlayerSkeletonAnimation2?.state?.SetAnimation(0, "furious", true); //暴走
                        }
                        else
                        {
                            this.PlayerSkeletonAnimation2?.state?.SetAnimation(0, "kai3", true);
                        }

                    }
                    else
                    {
                        if (Player2SkinId >= 1001 && Player2SkinId <= 1003) //皮肤不一样
                        {
                            this.PlayerSkeletonAnimation2?.state?.SetAnimation(0, "fire", true);
                        }
                        else
                        {
                            this.PlayerSkeletonAnimation2?.state?.SetAnimation(0, "da3", true);
                        }

                    }
                }
                else if (p.SkillId == 102)
                {
                }
                else if (p.SkillId == 103)
                {
                    // Only the flag changes here; OtherFire passes it to Fire on the next shot.
                    this.Player2IsQiShe = p.SkillState == 0 ? true : false;
                }
                Log.Error($"AyncSkill = {p.UserId} {p.SkillId} {p.SkillState} {p.Dealy}");
            });

            IEnumeratorTool.StartCoroutine(PlaneMove());

            IEnumeratorTool.StartCoroutine(OtherFire()); //其他人开火

        }

        //其他人开火
        IEnumerator OtherFire()
        {
            // Checks once a second while there is no second plane or it isn't firing. While
            // firing, it shoots every 0.1 s when berserk and every 0.2 s otherwise, the same rates
            // as the local AttackTime, and passes user id 0 to Fire.
            while (true)
            {
                if (Game.Scene.GetComponent<PlayerComponent>().PlayerObj2 == null) //其他玩家的对象
                {
                    yield return new WaitForSeconds(1f);
                    continue;
                }
                else
                {
                    if (this.Player2Fire)
                    {
                        Game.Scene.GetComponent<FireComponent>().Fire(0, Game.Scene.GetComponent<PlayerComponent>().PlayerObj2.transform, this.Player2IsQiShe);
                        yield return new WaitForSeconds(this.Player2IsKuangBao ? 0.1f : 0.2f);
                    }
                    else
                    {
                        yield return new WaitForSeconds(1f);
                    }
                }
            }
        }


        //创建位置信息
        public void CreatePlayer(long UserId, int SkinId)
        {
            // The second player's object is reused if it already exists, keeping its place, and
            // shown again, so state 4 (a new skin) goes through this path as well.
            if (PlayerObj2 == null)
            {
                var player = BResources.Load<GameObject>("Prefabs/Player/player2");
                this.PlayerObj2 = GameObject.Instantiate(player);
                this.PlayerObj2.transform.SetParent(this.GameObject.transform);
                this.PlayerObj2.transform.localPosition = new Vector3(0, -2.5f, 0);
            }
            // Dragging is turned off because this plane follows AyncLocation messages rather than
            // touch.
            this.PlayerObj2.transform.GetComponent<LeanDragTranslatePlane>().enabled = false;
            this.PlayerObj2.SetActive(true);

            // Skin 0 maps to the default child "Spine", and any other id maps to "Spine" plus the
            // number; for example, 1002 gives "Spine1002".
            if (SkinId == 0)
            {
                this.SetOtherSkinId("");
            }
            else
            {
                this.SetOtherSkinId(SkinId.ToString());
            }
        }

        public void RemovePlayer(long UserId)
        {
            // Destroys the single mirrored plane, whatever id is passed.
            if (this.PlayerObj2 != null)
            {
                GameObject.Destroy(this.PlayerObj2);
            }
        }

        public void AyncLocation(long UserId, float x, float y)
        {
            // Places the mirrored plane at (x, y, 0) in local space; messages that arrive before
            // CreatePlayer are dropped.
            if (this.PlayerObj2 != null)
            {
                Vector3 v = new Vector3(x, y, 0);
                this.PlayerObj2.transform.localPosition = v;
            }
        }


        //位置同步
        IEnumerator PlaneMove()
        {
            // Every 0.02 s, and only on the Map view with more than one player, sends the local
            // position when x or y has moved 0.01 or more since the last send. For example, a move
            // from (0, -2.5) to (0.005, -2.5) sends nothing, while a move to (0.02, -2.5) is sent
            // and becomes the new reference.
            while (true)
            {
                yield return new WaitForSeconds(0.02f);
                if (ScreenViewManager.Inst.MainLayer.CheckCurrentView(global::Game.ScreenViewEnum.Map))
                {
                    if (UserComponent.Instance.PlayerTotalCount > 1)
                    {
                        Vector3 v = this.PlayerObj.transform.localPosition;
                        if (Mathf.Abs(currentPosition.x - v.x) < 0.01f && Mathf.Abs(currentPosition.y - v.y) < 0.01f)
                        {
                            continue;
                        }
                        currentPosition = v;
                        SessionComponent.Instance.Session.Send(new Actor_AyncLocation() { AyncType = 0, LocationX = v.x, LocationY = v.y });
                    }
                }
            }
        }


        public void SetOtherSkinId(string skin)
        {
            Debug.LogError("skin=" + skin);
            if (this.PlayerObj2 == null)
            {
                return;
            }
            // An unknown skin leaves the current child and its animation untouched.
            if (this.PlayerObj2.transform.Find("Spine" + skin) == null)
            {
                return;
            }

            SkeletonAnimation playerSkeletonAnimation = null;

            // Only the matching Spine child stays active, so this loop also hides the "Name"
            // child, which the last line of the method turns back on.
            for (int i = this.PlayerObj2.transform.childCount - 1; i >= 0; --i)
            {
                var child = this.PlayerObj2.transform.GetChild(i).gameObject;
                if (child.name != "Spine" + skin)
                {
                    child.gameObject.SetActive(false);
                }
                else
                {
                    child.gameObject.SetActive(true);
                    playerSkeletonAnimation = child.GetComponent<SkeletonAnimation>();
                    this.PlayerSkeletonAnimation2 = playerSkeletonAnimation;

                }
            }
            // Skins 1001 to 1003 idle on standby, and the others start on da3.
            switch (skin)
            {
                case "1001":
                case "1002":
                case "1003":
                    playerSkeletonAnimation?.state?.SetAnimation(0, "standby", true);
                    break;
                default:
                    playerSkeletonAnimation?.state?.SetAnimation(0, "da3", true);
                    break;
            }
            this.PlayerObj2.transform.Find("Name").gameObject.SetActive(true);
        }


        public void SetSkinId(string skin)
        {
            // Returns before SkinId changes when no child matches, leaving the previous skin
            // active.
            var go = PlayerObj.transform.Find("Spine" + skin);
            if (go == null)
            {
                return;
            }
            this.SkinId = skin;
            SkeletonAnimation playerSkeletonAnimation = null;
            for (int i = this.PlayerObj.transform.childCount - 1; i >= 0; --i)
            {
                var child = this.PlayerObj.transform.GetChild(i).gameObject;
                if (child.name != "Spine" + this.SkinId)
                {
                    child.gameObject.SetActive(false);
                }
                else
                {
                    child.gameObject.SetActive(true);
                    playerSkeletonAnimation = child.GetComponent<SkeletonAnimation>();
                    this.PlayerSkeletonAnimation = playerSkeletonAnimation;

                }
            }

            SetNormalAnimation();
            this.PlayerObj.transform.Find("Name").gameObject.SetActive(true);
        }
        ///设置默认动作
        public void SetNormalAnimation()
        {
            // Clip names by skin group: normal is standby or da3, berserk is furious or kai3, and
            // the end of berserk is fire or da3.
            switch (this.SkinId)
            {
                case "1001":
                case "1002":
                case "1003":
                    this.PlayerSkeletonAnimation?.state?.SetAnimation(0, "standby", true);
                    break;
                default:
                    this.PlayerSkeletonAnimation?.state?.SetAnimation(0, "da3", true);
                    break;
            }
        }
        ///开始暴走
        public void StartKuangBao()
        {
            switch (this.SkinId)
            {
                case "1001":
                case "1002":
                case "1003":
                    this.PlayerSkeletonAnimation?.state?.SetAnimation(0, "furious", true);
                    break;
                default:
                    this.PlayerSkeletonAnimation?.state?.SetAnimation(0, "kai3", true);
                    break;
            }
        }
        ///结束暴走
        public void EndKuangBao()
        {
            switch (this.SkinId)
            {
                case "1001":
                case "1002":
                case "1003":
                    this.PlayerSkeletonAnimation?.state?.SetAnimation(0, "fire", true);
                    break;
                default:
                    this.PlayerSkeletonAnimation?.state?.SetAnimation(0, "da3", true);
                    break;
            }
        }

        /// <summary>
        /// 开始进入
        /// </summary>
        public void StartEnter()
        {
            // Only skins 1001 to 1003 have an entry clip; it plays once, and its Complete callback
            // returns to the normal clip. Other skins do nothing.
            switch (this.SkinId)
            {
                case "1001":
                case "1002":
                case "1003":
                    {
                        if (this.PlayerSkeletonAnimation == null)
                        {
                            return;
                        }
                        if (this.PlayerSkeletonAnimation.state == null)
                        {
                            return;
                        }
                        this.PlayerSkeletonAnimation.state.SetAnimation(0, "admission", false).Complete += (p) =>
                        {
                            SetNormalAnimation();
                        };
                    }

                    break;
                default:
                    break;
            }
        }


    }

}
