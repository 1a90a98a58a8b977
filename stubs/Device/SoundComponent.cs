// Stand-in for the game's sound service (ETModel.SoundComponent): no audio device here, so every call does nothing.
namespace ETModel
{
    public class SoundComponent : Component
    {
        /// <summary>The last SoundComponent made; one exists from the start, so callers never meet null.</summary>
        public static SoundComponent Instance = new SoundComponent();

        public SoundComponent()
        {
            Instance = this;
        }

        public void PlayClip(string name, float volume = 1f)
        {
        }

        public void PlayMusic(string name, float delay, float volume, bool loop, bool fade)
        {
        }

        public void Stop(string name)
        {
        }
    }
}
