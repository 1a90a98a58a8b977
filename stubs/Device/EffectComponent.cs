// Stand-in for the game's effect service (ETModel.EffectComponent): effects are blank objects pooled by name.
using System.Collections.Generic;
using Spine.Unity;
using TMPro;
using UnityEngine;

namespace ETModel
{
    public class EffectComponent : Component
    {
        private readonly Dictionary<string, List<GameObject>> idle = new Dictionary<string, List<GameObject>>();

        /// <summary>
        /// A recycled effect of that name, else a new inactive object named after it (under this component's
        /// GameObject) with the children its callers use: "Text" (TextMeshPro) and "Spine" (SkeletonAnimation).
        /// </summary>
        public GameObject GetEffect(string name)
        {
            if (idle.TryGetValue(name, out List<GameObject> list))
            {
                list.RemoveAll(o => o == null);
                if (list.Count > 0)
                {
                    GameObject reused = list[list.Count - 1];
                    list.RemoveAt(list.Count - 1);
                    return reused;
                }
            }
            GameObject effect = new GameObject(name);
            if (GameObject != null)
            {
                effect.transform.SetParent(GameObject.transform);
            }
            AddChild(effect, "Text").AddComponent<TextMeshPro>();
            AddChild(effect, "Spine").AddComponent<SkeletonAnimation>();
            effect.SetActive(false);
            return effect;
        }

        /// <summary>Hides the effect and keeps it for the next GetEffect of that name.</summary>
        public void Recycle(string name, GameObject effect)
        {
            if (effect == null)
            {
                return;
            }
            effect.SetActive(false);
            if (!idle.TryGetValue(name, out List<GameObject> list))
            {
                list = new List<GameObject>();
                idle.Add(name, list);
            }
            if (!list.Contains(effect))
            {
                list.Add(effect);
            }
        }

        private static GameObject AddChild(GameObject parent, string name)
        {
            GameObject child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child;
        }
    }
}
