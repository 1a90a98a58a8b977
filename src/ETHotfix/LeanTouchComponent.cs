/*
 * Drives the local player's firing from touch input and an auto-fire flag, and runs two timed
 * buffs. Awake attaches a LeanTouch prefab, hooks the static finger-down and finger-up events,
 * starts an endless fire coroutine and listens for auto-attack changes; Dispose undoes all four.
 * The touch handlers and the listener only set flags and report the user state to the server. On
 * each pass the coroutine reads those flags to decide whether to call FireComponent.Fire and how
 * long to wait. The berserk and gas buffs each set a flag, arm a coroutine that clears it after
 * the given seconds, and send a skill start and a skill end message.
 */
using ETModel;
using BDFramework.DataListener;
using BDFramework.ResourceMgr;
using ETModel.Protocol;
using Lean.Touch;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Google.Protobuf;

namespace ETHotfix
{

    [ObjectSystem]
    public class LeanTouchComponentSystem : AwakeSystem<LeanTouchComponent>
    {

        public override void Awake(LeanTouchComponent self)
        {
            self.Awake();

        }

    }

    /// <summary>
    /// LeanTouchComponent 飞机的组件 LeanDragTranslatePlane
    /// </summary>
    public class LeanTouchComponent : Component
    {

        public bool CanFire = true; //是否可以攻击

        /// <summary>
        /// True while a finger that started off the UI is down; set in OnTouchDown and cleared in
        /// OnTouchUp.
        /// </summary>
        public bool IsFinger;
        /// <summary>
        /// Set from the AutoAttackChange listener; when true, the fire loop shoots without a
        /// finger.
        /// </summary>
        public bool IsAutoFire;

        /// <summary>
        /// 是否暴走
        /// </summary>
        public bool IsKuangBao;

        /// <summary>
        /// 是否气涉
        /// </summary>
        public bool IsQiShe;

        /// <summary>
        /// Handles returned by IEnumeratorTool.StartCoroutine, kept so the matching coroutine can
        /// be stopped later.
        /// </summary>
        private int autoFireId;
        private int closeKuangBaoId;
        private int closeQiSheId;
        /// <summary>
        /// Kept so that Dispose removes the same delegate instance that Awake registered.
        /// </summary>
        private System.Action<object> onAutoAttackChange;

        /// <summary>
        /// Seconds between shots: 0.1 while berserk and 0.2 otherwise, so berserk raises the rate
        /// from 5 to 10 shots per second.
        /// </summary>
        public float AttackTime
        {
            get
            {
                if (this.IsKuangBao)
                {
                    return 0.1f;
                }
                else
                {
                    return 0.2f;
                }
            }
        }

        public void Awake()
        {
            var touch = GameObject.Instantiate(BResources.Load<GameObject>("Prefabs/LeanTouch/LeanTouch"));
            touch.transform.SetParent(this.GameObject.transform);
            // These static LeanTouch events, the fire loop and the listener are released in Dispose.
            LeanTouch.OnFingerDown += OnTouchDown;
            LeanTouch.OnFingerUp += OnTouchUp;
            this.autoFireId = IEnumeratorTool.StartCoroutine(this.OnAutoFire());

            // The payload is cast to bool; on sends UserState 2 and off sends 3, the same codes
            // that finger down and finger up send.
            DataListenerTools.AddListener(DataListenerComponent.Instance.CustomDataListenerServer, Msg.AutoAttackChange, this.onAutoAttackChange = (p) =>
            {
                this.IsAutoFire = (bool)p;
                SessionComponent.Instance.Session.Send(new Actor_AyncUserInfo()
                {
                    UserState = this.IsAutoFire ? 2 : 3
                });
            });
        }

        /// <summary>
        ///  开始暴走buff
        /// </summary>
        /// <param name="time"></param>
        public void StartKuangBao(int time)
        {
            this.IsKuangBao = true;
            // A second call while berserk is active stops the first timer, so the new duration counts.
            IEnumeratorTool.StopCoroutine(this.closeKuangBaoId);
            this.closeKuangBaoId = IEnumeratorTool.StartCoroutine(this.OnCloseKuangBao(time));
            Game.Scene.GetComponent<PlayerComponent>().StartKuangBao();
            // Skill 101 with SkillState 0 announces the start, and Dealy carries the duration in
            // seconds.
            SessionComponent.Instance.Session.Send(new Actor_AyncSkill()
            {
                SkillId = 101,
                SkillState = 0,
                Dealy = time
            });
        }

        /// <summary>
        /// Waits the given seconds, then clears the flag, switches to the firing clip through
        /// EndKuangBao and sends skill 101 with SkillState 1.
        /// </summary>
        IEnumerator OnCloseKuangBao(int time)
        {
            yield return new WaitForSeconds(time);
            this.IsKuangBao = false;
            Game.Scene.GetComponent<PlayerComponent>().EndKuangBao();
            SessionComponent.Instance.Session.Send(new Actor_AyncSkill()
            {
                SkillId = 101,
                SkillState = 1
            });
        }


        /// <summary>
        /// Follows the same pattern as StartKuangBao with skill 103 but changes no animation; a
        /// repeat call cancels the pending close, so the latest duration counts.
        /// </summary>
        public void StartQiShe(int time)
        {
            this.IsQiShe = true;
            IEnumeratorTool.StopCoroutine(this.closeQiSheId);
            this.closeQiSheId = IEnumeratorTool.StartCoroutine(this.OnCloseQiShe(time));
            SessionComponent.Instance.Session.Send(new Actor_AyncSkill()
            {
                SkillId = 103,
                SkillState = 0,
                Dealy = time
            });
        }

        IEnumerator OnCloseQiShe(int time)
        {
            yield return new WaitForSeconds(time);
            this.IsQiShe = false;
            SessionComponent.Instance.Session.Send(new Actor_AyncSkill()
            {
                SkillId = 103,
                SkillState = 1
            });
        }
        /// <summary>
        /// Runs until Dispose stops it. Each pass fires once and waits AttackTime when auto-fire is
        /// on or a finger is down. Otherwise it sleeps: 0.5 s when no finger is down and 1 s while
        /// CanFire is false. A new touch can therefore wait up to 0.5 s for its first shot.
        /// </summary>
        IEnumerator OnAutoFire()
        {
            while (true)
            {
                if (this.CanFire)
                {
                    //防止未开启
                    if (this.IsAutoFire == false)
                    {
                        if(this.IsFinger)
                        {
                            Game.Scene.GetComponent<FireComponent>().Fire(UserComponent.Instance.User.UserId, Game.Scene.GetComponent<PlayerComponent>().PlayerObj.transform, this.IsQiShe);
                            yield return new WaitForSeconds(this.AttackTime);
                        }
                        else
                        {
                            yield return new WaitForSeconds(0.5f);
                        }
                    }
                    else
                    {
                        Game.Scene.GetComponent<FireComponent>().Fire(UserComponent.Instance.User.UserId, Game.Scene.GetComponent<PlayerComponent>().PlayerObj.transform, this.IsQiShe);
                        yield return new WaitForSeconds(this.AttackTime);
                    }
                }
                else
                {
                    yield return new WaitForSeconds(1f);
                }
            }
        }

        void OnTouchUp(LeanFinger obj)
        {
            // A release over UI is ignored only when the touch did not start on the battle field.
            if (UITool.IsClickUI() && !this.IsFinger) return;
            this.IsFinger = false;
            // With auto-fire on, lifting the finger keeps the firing animation and the reported
            // state.
            if (this.IsAutoFire == false)
            {
                Game.Scene.GetComponent<PlayerComponent>().SetNormalAnimation();
                SessionComponent.Instance.Session.Send(new Actor_AyncUserInfo()
                {
                    UserState = 3
                });
            }
           
        }


        void OnTouchDown(LeanFinger obj)
        {
            if (UITool.IsClickUI())
            {
                return;
            }
            this.IsFinger = true;
            // When not berserk, EndKuangBao is used to switch to the firing clip (fire or da3,
            // depending on skin).
            if (this.IsKuangBao == false)
            {
                Game.Scene.GetComponent<PlayerComponent>().EndKuangBao();
            }
            SessionComponent.Instance.Session.Send(new Actor_AyncUserInfo()
            {
                UserState = 2
            });
        }

        /// <summary>
        /// Unhooks the static LeanTouch events first; otherwise they would keep calling handlers on
        /// a disposed component.
        /// </summary>
        public override void Dispose()
        {
            LeanTouch.OnFingerDown -= OnTouchDown;
            LeanTouch.OnFingerUp -= OnTouchUp;
            IEnumeratorTool.StopCoroutine(this.autoFireId);
            DataListenerTools.RemoveListener(DataListenerComponent.Instance.CustomDataListenerServer, Msg.AutoAttackChange, this.onAutoAttackChange);
            base.Dispose();
        }
    }




}
