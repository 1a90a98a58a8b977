/*
 * Singleton component that publishes itself in Awake and clears Instance in Dispose; it also
 * declares a LeanGameObjectPool field and a private map from long ids to ProgressBar entities.
 */
using System.Collections.Generic;
using UnityEngine;
using Lean.Touch;
using Lean.Pool;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class ProgressBarComponentSystem : AwakeSystem<ProgressBarComponent>
    {
        public override void Awake(ProgressBarComponent self)
        {
            self.Awake();
        }
    }

    public class ProgressBarComponent : Component
    {
        public static ProgressBarComponent Instance
        {
            get;
            private set;
        }

   
        public LeanGameObjectPool progressPool;

        private Dictionary<long,ProgressBar> progressBars = new Dictionary<long,ProgressBar>();

        public void Awake()
        {
            Instance = this;

        }




        public override void Dispose()
        {
            base.Dispose();
            Instance = null;
        }
    }




}
