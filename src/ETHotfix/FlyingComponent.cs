using System.Collections;
using BDFramework.ResourceMgr;
using BDFramework.UFlux;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace ETHotfix
{
    /// <summary>
    /// What flies over the screen: the tips, and the coins a kill sends to the gold counter.
    /// </summary>
    public class FlyingComponent : Component
    {
        public static FlyingComponent Instance;

        /// <summary>
        /// Item buttons of the battle window (berserk, freeze, token), set by Window_Main.
        /// </summary>
        public Transform KuangBaoTrans;
        public Transform BingDongTrans;
        public Transform LingPaiTrans;

        /// <summary>
        /// The gold counter of the battle window, where the coins fly to. Set by Window_Game.
        /// </summary>
        public Transform CoinTrans;

        /// <summary>
        /// Seconds of game time a tip stays on screen.
        /// </summary>
        private const float TipsTime = 2f;

        private const float CoinFlyTime = 0.6f;

        public void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Shows the text as a tip on top of every window for a couple of seconds.
        /// </summary>
        public void ShowTips(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            ShowText("Tips", text, TipsTime);
        }

        /// <summary>
        /// Flies count coins from the world position to the gold counter, one after another.
        /// </summary>
        public void ShowCoins(Vector3 worldPos, int count)
        {
            if (this.CoinTrans == null)
            {
                return;
            }
            IEnumeratorTool.StartCoroutine(FlyCoins(worldPos, count));
        }

        private IEnumerator FlyCoins(Vector3 worldPos, int count)
        {
            var prefab = BResources.Load<GameObject>("Prefabs/Effect/Coin");
            for (int i = 0; i < count; i++)
            {
                // The battle window may close while the coins are still coming.
                if (this.CoinTrans == null)
                {
                    yield break;
                }
                GameObject coin = GameObject.Instantiate(prefab);
                coin.transform.SetParent(this.GameObject.transform);
                coin.transform.position = worldPos;
                coin.SetActive(true);
                coin.transform.DOMove(this.CoinTrans.position, CoinFlyTime).onComplete = () =>
                {
                    GameObject.Destroy(coin);
                };
                yield return new WaitForSeconds(0.05f);
            }
        }

        /// <summary>
        /// A text named name at the top of the UI root, removed after the given seconds of game time.
        /// </summary>
        internal static void ShowText(string name, string text, float seconds)
        {
            var go = new GameObject(name);
            go.transform.SetParent(UIManager.Inst.UIRoot);
            go.AddComponent<Text>().text = text;
            IEnumeratorTool.StartCoroutine(DestroyLater(go, seconds));
        }

        private static IEnumerator DestroyLater(GameObject go, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            if (go != null)
            {
                GameObject.Destroy(go);
            }
        }
    }
}
