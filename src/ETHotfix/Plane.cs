/*
 * Holds one plane's object, data and path, plus a level label that is shown for a short time after
 * a collision. The constructor starts a coroutine that checks once a second and hides the label
 * once its hide time has passed. The loop ends after Dispose, or when SetLevel finds no label.
 * PlaneComponentSystem forwards the Awake hook to PlaneComponent.Awake.
 */
using ETModel;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Lean.Pool;
using TMPro;
namespace ETHotfix
{
    public class Plane
    {
        public string ObjectId;
        public GameObject Go;
        public Actor_NewPlane PlaneInfo;
        public string Path;
        public Transform Image;
        public int Index;
        public List<PathData> LinePath;
        public PlaneCore PlaneCore;
        public int PlaneId;


        //飞机等级UI
        public bool IsShowLevel = false;
        public Transform LevelGo;
        private DateTime HideTime;
        private bool IsDispose = false;
        public Plane() 
        {
            IsDispose = false;
            // Starts before Go is set; this is fine because the loop touches LevelGo only after
            // OnCollider2D has set IsShowLevel.
            IEnumeratorTool.StartCoroutine(this.OnShowLevel());
        }

        public void SetLevel() 
        {
            this.LevelGo = this.Go.transform.Find("Image/Level");
            if (this.LevelGo != null)
            {
                this.LevelGo.transform.Find("Value").GetComponent<TextMeshPro>().text = "Lv" + this.PlaneInfo.Level;
                this.LevelGo.gameObject.SetActive(false);
                return;
            }
            // No Level child exists, so the coroutine is stopped.
            IsDispose = true;
        }

        public void OnCollider2D() 
        {
            if (LevelGo == null) return;
            this.LevelGo.gameObject.SetActive(true);
            this.IsShowLevel = true;
            // The label is due to hide one second from now, but checks run only once a second, so
            // it stays visible for about one to two seconds.
            this.HideTime = DateTime.Now.AddSeconds(1f);
        }

        private IEnumerator OnShowLevel() 
        {
            while (!IsDispose)
            {
                if (this.IsShowLevel && DateTime.Now > this.HideTime)
                {
                    this.IsShowLevel = false;
                    this.LevelGo.gameObject.SetActive(false);
                }

                // IsDispose is checked again only after this wait, so Dispose takes effect within
                // about one second.
                yield return new WaitForSeconds(1f);
            }
        }

        public void Dispose() 
        {
            IsDispose = true;
        }
    }


    [ObjectSystem]
    public class PlaneComponentSystem : AwakeSystem<PlaneComponent>
    {
        public override void Awake(PlaneComponent self)
        {
            self.Awake();
        }
    }
}
