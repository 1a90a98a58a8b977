// Stand-in for the Spine runtime (Spine namespace): animations have no data, only a fixed length of game time.
// An AnimationState keeps nothing between calls, so clones may share one.
using UnityEngine;

namespace Spine
{
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        /// <summary>Every animation lasts this many seconds of game time.</summary>
        internal const float AnimationLength = 1f;

        /// <summary>A non-looping animation raises its entry's Complete once it has played AnimationLength seconds.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = new TrackEntry();
            if (!loop)
            {
                EngineLoop.OnFrame += entry.OnFrame;
            }
            return entry;
        }
    }

    public class TrackEntry
    {
        public event AnimationState.TrackEntryDelegate Complete;
        private float elapsed;

        internal void OnFrame()
        {
            elapsed += Time.deltaTime;
            if (elapsed + 1e-5f >= AnimationState.AnimationLength)
            {
                EngineLoop.OnFrame -= this.OnFrame;
                Complete?.Invoke(this);
            }
        }
    }

    public class Skeleton
    {
        /// <summary>Alpha of the whole skeleton.</summary>
        public float A { get; set; } = 1f;
    }
}
