/*
 * Owns a separate user plane object and reports its position to the server. Awake spawns the plane
 * inactive at (1, -2, 1) and starts a sync coroutine. Start and End only show or hide the plane,
 * and Dispose stops the coroutine. The coroutine keeps running while the plane is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Google.Protobuf;
using System;
using BDFramework.DataListener;
using BDFramework.Mgr;
using BDFramework.ResourceMgr;
using BDFramework.ScreenView;

using ETModel;
using ETModel.Net;
using ETModel.Protocol;

namespace ETHotfix
{
    [ObjectSystem]
    public class UserPlaneConponentSystem : AwakeSystem<UserPlaneConponent>
    {
        public override void Awake(UserPlaneConponent self)
        {
            self.Awake();
        }
    }


    public class UserPlaneConponent : Component
    {
        //当前位置
        public Vector3 currentPosition = new Vector3(1f, -2f, 1);
        
        public GameObject UserPlaneGo;

        private int planeMoveId;
        public static UserPlaneConponent Instance
        {
            get;
            private set;
        }

        public void Awake()
        {
            Instance = this;
            this.UserPlaneGo = GameObject.Instantiate(BResources.Load<GameObject>("Prefabs/Hero/UserPlane"));
            this.UserPlaneGo.transform.SetParent(this.GameObject.transform);
            this.UserPlaneGo.transform.localPosition = new Vector3(1f, -2f, 1);
            this.UserPlaneGo.gameObject.SetActive(false);
            this.planeMoveId = IEnumeratorTool.StartCoroutine(PlaneMove());
        }

        public void Start()
        {
            this.UserPlaneGo.gameObject.SetActive(true);
        }

        void OnDragMoveHotFix()
        {

        }
        //位置同步
        IEnumerator PlaneMove()
        {
            // Every 0.1 s, and only with more than one player, sends the local position when x or
            // y has moved 0.01 or more. Because currentPosition starts at the spawn point, a plane
            // that hasn't moved sends nothing.
            while (true)
            {
                yield return new WaitForSeconds(0.1f);
                if (UserComponent.Instance.PlayerTotalCount > 1)
                {
                    Vector3 v = this.UserPlaneGo.transform.localPosition;
                    if ((System.Math.Abs(currentPosition.x - v.x) < 0.01f) &&
                        (System.Math.Abs(currentPosition.y - v.y) < 0.01f))
                    {
                        continue;
                    }
                    currentPosition = v;
                    SessionComponent.Instance.Session.Send(new Actor_AyncLocation() { AyncType = 0, LocationX = v.x, LocationY = v.y });
                }
            }

        }

        public void End()
        {
            this.UserPlaneGo.gameObject.SetActive(false);
        }
        /// <summary>
        /// Stops the sync loop started in Awake before the component is released.
        /// </summary>
        public override void Dispose()
        {
            IEnumeratorTool.StopCoroutine(this.planeMoveId);
            base.Dispose();
        }





    }

}
