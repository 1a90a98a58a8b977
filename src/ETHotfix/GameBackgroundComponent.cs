/*
 * Creates the battle background when the component wakes and switches it between its normal and
 * boss looks. The system forwards the awake call to Awake, which stores Instance, parents the
 * prefab under the component's object and starts on the normal look.
 */
using BDFramework.ResourceMgr;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class GameBackgroundComponentSystem : AwakeSystem<GameBackgroundComponent>
    {
        public override void Awake(GameBackgroundComponent self)
        {
            self.Awake();
        }
    }

    /// <summary>
    /// The battle background behind the planes: the normal one, or the boss one during a boss round.
    /// </summary>
    public class GameBackgroundComponent : Component
    {
        public static GameBackgroundComponent Instance;

        private GameObject background;

        public void Awake()
        {
            Instance = this;
            this.background = GameObject.Instantiate(BResources.Load<GameObject>("Prefabs/Background/GameBackground"));
            this.background.transform.SetParent(this.GameObject.transform);
            this.ChangeBg(false);
        }

        public void ChangeBg(bool isBoss)
        {
            // Both children are set on each call, so one is shown and the other hidden.
            this.background.transform.Find("Normal").gameObject.SetActive(!isBoss);
            this.background.transform.Find("Boss").gameObject.SetActive(isBoss);
        }
    }
}
