using System.Collections;
using Spine.Unity;
using UnityEngine;

namespace ETHotfix
{
    /// <summary>
    /// Plays the one-shot effects of the battle (explosions, nets, helper effects) from the effect pool.
    /// </summary>
    public class EffectFactory
    {
        private static EffectFactory inst;

        public static EffectFactory Inst
        {
            get { return inst ??= new EffectFactory(); }
        }

        /// <summary>
        /// Shows the named effect at the position, plays its animation once and gives it back to the pool after
        /// duration seconds of game time.
        /// </summary>
        public void ShowEffect(string name, Vector3 pos, string animation = "animation", float duration = 1f)
        {
            var effects = ETModel.Game.Scene.GetComponent<ETModel.EffectComponent>();
            GameObject effect = effects.GetEffect(name);
            effect.SetActive(true);
            effect.transform.position = pos;
            var spine = effect.transform.Find("Spine");
            if (spine != null)
            {
                spine.GetComponent<SkeletonAnimation>()?.state?.SetAnimation(0, animation, false);
            }
            IEnumeratorTool.StartCoroutine(Recycle(effects, name, effect, duration));
        }

        /// <summary>
        /// The "enemy planes incoming" warning.
        /// </summary>
        public void ShowDiJiLaiXi(Vector3 pos)
        {
            ShowEffect("dijilaixi", pos, "animation", 2f);
        }

        private static IEnumerator Recycle(ETModel.EffectComponent effects, string name, GameObject effect, float duration)
        {
            yield return new WaitForSeconds(duration);
            effects.Recycle(name, effect);
        }
    }
}
