// Stand-in for the DOTween plug-in: tweens run on the stand-in engine's game time.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    // Only linear motion is computed: every ease runs as Linear.
    public enum Ease
    {
        Linear
    }

    public enum PathType
    {
        Linear
    }

    public enum PathMode
    {
        Sideways2D
    }

    public static class DOTween
    {
        public static Sequence Sequence()
        {
            Sequence sequence = new Sequence();
            sequence.Play();
            return sequence;
        }
    }

    /// <summary>
    /// A tween plays on its own from the next frame (EngineLoop.OnFrame, Time.deltaTime) until it ends;
    /// then onComplete fires. A tween appended to a sequence is played by the sequence instead.
    /// </summary>
    public abstract class Tween
    {
        public TweenCallback onComplete;
        internal bool killed;
        private bool playing;

        internal void Play()
        {
            playing = true;
            EngineLoop.OnFrame += this.OnFrame;
        }

        internal void Stop()
        {
            if (playing)
            {
                playing = false;
                EngineLoop.OnFrame -= this.OnFrame;
            }
        }

        private void OnFrame()
        {
            if (this.Advance(Time.deltaTime))
            {
                this.Stop();
                this.Finish();
            }
        }

        /// <summary>Moves on by dt seconds; true once the tween has ended (reached its end or was killed).</summary>
        internal abstract bool Advance(float dt);

        internal void Finish()
        {
            if (!killed)
            {
                onComplete?.Invoke();
            }
        }
    }

    public sealed class Tweener : Tween
    {
        private readonly Object target;
        private readonly float duration;
        private readonly System.Action begin;
        private readonly System.Action<float> apply;
        private float elapsed;
        private bool begun;

        /// <summary>begin reads the start value on the first frame; apply sets the value at progress 0..1.</summary>
        internal Tweener(Object target, float duration, System.Action begin, System.Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
            this.Play();
        }

        internal override bool Advance(float dt)
        {
            // Like DOTween's safe mode, a destroyed target kills the tween without callbacks.
            if (target == null)
            {
                killed = true;
                return true;
            }
            if (!begun)
            {
                begun = true;
                begin();
            }
            elapsed += dt;
            float t = elapsed + 1e-5f >= duration ? 1f : elapsed / duration;
            apply(t);
            return t >= 1f;
        }
    }

    /// <summary>Plays its appended tweens one after another; appended callbacks fire when reached.</summary>
    public sealed class Sequence : Tween
    {
        private readonly List<object> steps = new List<object>();
        private int index;

        internal void Add(object step)
        {
            (step as Tween)?.Stop();
            steps.Add(step);
        }

        internal override bool Advance(float dt)
        {
            bool advanced = false;
            while (index < steps.Count)
            {
                if (steps[index] is TweenCallback callback)
                {
                    index++;
                    callback();
                    continue;
                }
                Tween tween = (Tween)steps[index];
                if (advanced || !tween.Advance(dt))
                {
                    return false;
                }
                advanced = true;
                index++;
                tween.Finish();
            }
            return true;
        }
    }
}
