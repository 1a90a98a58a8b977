/*
 * Connects FlyingComponent to the framework's awake step: when that step runs for a
 * FlyingComponent, the call is forwarded to the component's own Awake method.
 */
namespace ETHotfix
{
    using ETModel;
    using UnityEngine;
    using DG.Tweening;
    using BDFramework.Sys.Win;
    using BDFramework.Mgr;
    using BDFramework.ScreenView;
    using BDFramework.UI;
    using BDFramework;
    using BDFramework.ObjectPool;
    using BDFramework.UFlux;
    using Lean.Pool;

    [ObjectSystem]
    public class FlyingComponentSystem : AwakeSystem<FlyingComponent>
    {
        public override void Awake(FlyingComponent self)
        {
            self.Awake();
        }
    }
}
