// Stand-in for the Spine Unity runtime (Spine.Unity): skeleton components that hold an AnimationState and nothing drawn.
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public Skeleton skeleton = new Skeleton();

        public Spine.AnimationState state = new Spine.AnimationState();

        public Spine.AnimationState AnimationState
        {
            get { return state; }
        }

        // A clone gets its own skeleton (Instantiate copies fields shallow).
        internal override void AfterClone()
        {
            skeleton = new Skeleton { A = skeleton.A };
        }
    }

    public class SkeletonGraphic : MaskableGraphic
    {
        public Spine.AnimationState AnimationState { get; } = new Spine.AnimationState();
    }
}
