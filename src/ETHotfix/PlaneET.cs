/*
 * Entity that only holds data for one plane: its scene object, the server's spawn message, its
 * route name, the on-screen node, an index and a list of path points. Awake does nothing, and
 * Dispose returns early when the entity is already disposed, so a repeat call is harmless.
 */
using System.Collections.Generic;
using UnityEngine;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class PlaneETAwakeSystem : AwakeSystem<PlaneET>
    {
        public override void Awake(PlaneET self)
        {
            self.Awake();
        }
    }

    //继承Entity类
    public class PlaneET : Entity 
    {
        //飞机对象
        public GameObject Go;

        //飞机服务端信息
        public Actor_NewPlane PlaneInfo;
        //飞机所处的路线
        public string Path;

        ///渲染在屏幕上的节点
        public Transform Image;

        ///索引
        public int Index;

        ///路线转换的路径.在只读表转换的
        public List<PathData> LinePath;


        public void Awake()
        {

        }

        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();
        }
    }

}
