// Stand-in for Unity's UnityEngine.Time and yield instructions: the engine is not available here.
namespace UnityEngine
{
    // Game time, advanced only by EngineLoop.Tick.
    public static class Time
    {
        internal static double now;

        public static float deltaTime { get; internal set; }

        public static float time
        {
            get { return (float)now; }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Waits one frame here.
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    // Waits until isDone.
    public class AsyncOperation : YieldInstruction
    {
        volatile bool done;

        public bool isDone
        {
            get { return done; }
        }

        internal void Finish()
        {
            done = true;
        }
    }
}
