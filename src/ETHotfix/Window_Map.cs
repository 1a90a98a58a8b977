/*
 * Map window whose play button spawns a plane from PlanePool and moves it along path 1 read from
 * DBComponent. Path points become positions at z = 0. The plane is placed on the first point, and
 * IEConstanSpeedMove2 moves it each frame toward the head of a queue until it reaches the last
 * point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BDFramework.UFlux;
using BDFramework.UI;
using DG.Tweening;
using ETModel;
using MouseManager;
using UnityEngine;
using UnityEngine.UI;

namespace ETHotfix
{
    [UIAttribute((int) WinEnum.Win_Map, "Windows/UFlux/Map/Window_Map")]
    public class Window_Map : AWindow
    {
        #region 组件

        [TransformPath("btn_back2lobby")]
        public Button btn_back2lobby;
        [TransformPath("btnPlay")]
        public Button btnPlay;
        #endregion
        public Window_Map(string path) : base(path)
        {
            
        }
        public override void Init()
        {
            base.Init();
            btnPlay.onClick.AddListener(OnBtnPlayClick);
        }

        private void OnBtnPlayClick()
        {
            // Spawned at the origin, then moved onto the first path point below.
            var go = Game.Scene.GetComponent<PlaneComponent>().PlanePool.Spawn(Vector3.zero,Quaternion.identity);
            var datas = Game.Scene.GetComponent<DBComponent>().GetPathDatasById(1);
            go.name = "sdfa";
            // PositionList supplies the start and the final target. The queue is consumed by the
            // coroutine, and its first point is the start itself.
            var PositionList = new List<Vector3>();
            var  positions = new Queue<Vector3>();
            for (int i = 0; i < datas.Count; i++)
            {
                var x = datas[i].x;
                var y = datas[i].y;
                PositionList.Add(new Vector3(x,y,0));
                positions.Enqueue(new Vector3(x,y,0));
            }   
            go.transform.position = PositionList[0];
            // lastIndex is Count − 1, so the logged number is one less than the point count.
            var lastIndex = PositionList.Count - 1;
            BDebug.Log("总数量:"+lastIndex);
            BDebug.Log("targetPostion:"+PositionList[lastIndex]);
            IEnumeratorTool.StartCoroutine(IEConstanSpeedMove2(go.transform,PositionList[lastIndex],positions,1));
        }

        /// <summary>
        /// Moves at speed units per second, and MoveTowards never overshoots, so the target is
        /// reached exactly. A point leaves the queue on the frame the transform already stands on
        /// it. That frame moves nowhere, and the next frame heads for the following point.
        /// </summary>
        public static IEnumerator IEConstanSpeedMove2(Transform self,Vector3 target, Queue<Vector3> vector3s,float speed, Action onComplete = null, Action onUpdate = null)
        {
            while (self.position != target)
            {
                Vector3 dst =vector3s.Peek();
                if (self.position == dst)
                {
                    dst =vector3s.Dequeue();
                }

                self.position = Vector3.MoveTowards(self.position, dst, speed * Time.deltaTime);
                onUpdate?.Invoke();
                yield return 0;
            }

            // Runs once the transform equals target.
            onComplete?.Invoke();
        }
        
        
        public override void Open()
        {
            base.Open();
        }

        public override void Close()
        {
            base.Close();
        }

        public void onStart()
        {
            
        }
    }
}
