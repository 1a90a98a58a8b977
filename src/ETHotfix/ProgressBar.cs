/*
 * Entity that pairs a monster with a progress bar object. Awake finds the bar's "info" text and
 * its GuiProgressBar, shows the monster's HP as both current and maximum, and fills the bar to 1.
 */
using UnityEngine;
using Assets.ProgressBars.Scripts;
using ETModel;
using TMPro;

namespace ETHotfix
{
    [ObjectSystem]
    public class ProgressBarAwakeSystem : AwakeSystem<ProgressBar, GameObject, Monster>
    {
        public override void Awake(ProgressBar self, GameObject gameObject, Monster monsterBuf)
        {
            self.Awake(gameObject, monsterBuf);
        }
    }

    //继承Entity类
    public class ProgressBar : Entity
    {
        public GameObject ProgressObj;

        private GuiProgressBar guiProgressBar;

        private TMP_Text textMeshInfo;
        public void Awake(GameObject progressObj, Monster monsterBuf)
        {
            this.ProgressObj = progressObj;
            this.textMeshInfo = progressObj.transform.Find("info").GetComponent<TMP_Text>();
            textMeshInfo.text = $"{monsterBuf.HP} / {monsterBuf.HP}";
            this.guiProgressBar = progressObj.GetComponent<GuiProgressBar>();
            guiProgressBar.Value = 1;
        }

        /// <summary>
        /// Reads and moves this entity's own GameObject, not ProgressObj.
        /// </summary>
        public Vector3 Postion //位移
        {
            get
            {
                return this.GameObject.transform.position;
            }
            set
            {
                this.GameObject.transform.position = value;
            }
        }

        /// <summary>
        /// The IsDisposed guard turns repeat calls into no-ops, and the bar is emptied to 0 after
        /// base.Dispose.
        /// </summary>
        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();

            guiProgressBar.Value = 0;
        }
    }
}
