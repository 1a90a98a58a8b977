using System;
using System.Collections.Generic;
using BDFramework.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ETHotfix
{
    [ObjectSystem]
    public class NoviceComponentSystem : AwakeSystem<NoviceComponent>
    {
        public override void Awake(NoviceComponent self)
        {
            self.Awake();
        }
    }

    /// <summary>
    /// The novice guide, and the queue of windows that pop up one after another at the first login.
    /// </summary>
    public class NoviceComponent : Component
    {
        public static NoviceComponent Instance;

        /// <summary>
        /// Windows still to pop up; each window shows the next one when it is closed.
        /// </summary>
        public Queue<WinEnum> FirPoputUpQueue = new Queue<WinEnum>();

        /// <summary>
        /// The object each step points at, and what runs when the player has touched it.
        /// </summary>
        private readonly Dictionary<int, (GameObject Target, Action Action)> steps = new Dictionary<int, (GameObject Target, Action Action)>();

        /// <summary>
        /// Steps already shown; a step guides the player once.
        /// </summary>
        private readonly HashSet<int> shownSteps = new HashSet<int>();

        /// <summary>
        /// The guide on screen, null when none.
        /// </summary>
        private GameObject guide;

        public void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Registers what a step points at. A window calls it each time it is built, so the last call wins.
        /// </summary>
        public void SetStepGameObjectAndAction(int step, GameObject go, Action action = null)
        {
            this.steps[step] = (go, action);
        }

        /// <summary>
        /// The first time a step is reached, puts the guide ("Novice") on its object, so it goes when that object's window closes.
        /// Touching the guide touches the object under it, removes the guide and runs the step's action.
        /// </summary>
        public void ShowNoviceStep(int step)
        {
            if (this.shownSteps.Contains(step) || !this.steps.TryGetValue(step, out var registered) || registered.Target == null)
            {
                return;
            }
            this.shownSteps.Add(step);
            (GameObject target, Action action) = registered;
            if (this.guide != null)
            {
                GameObject.Destroy(this.guide);
            }
            var go = new GameObject("Novice");
            go.transform.SetParent(target.transform);
            go.transform.position = target.transform.position;
            go.AddComponent<Text>().text = "新手指引：点击这里";
            go.AddComponent<Button>().onClick.AddListener(() =>
            {
                GameObject.Destroy(go);
                if (target != null)
                {
                    target.GetComponent<Button>()?.onClick.Invoke();
                }
                action?.Invoke();
            });
            this.guide = go;
        }
    }
}
