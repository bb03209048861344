// Stand-in for the Unity engine: AudioSource, keeps what it plays and for how long; makes no sound.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private bool playing;
        private bool paused;
        private float startTime;
        private float pausedAt;

        public AudioClip clip { get; set; }

        public float pitch { get; set; } = 1f;

        public bool loop { get; set; }

        /// <summary>
        /// Playing until Stop, or until the clip has run its length when it doesn't loop.
        /// A clip with no length (a placeholder) plays until stopped.
        /// </summary>
        public bool isPlaying
        {
            get
            {
                if (!playing || paused)
                {
                    return false;
                }
                if (!loop && clip != null && clip.length > 0f && time >= clip.length)
                {
                    playing = false;
                    return false;
                }
                return true;
            }
        }

        /// <summary>Seconds played of the current clip.</summary>
        public float time
        {
            get
            {
                if (!playing)
                {
                    return 0f;
                }
                float elapsed = (paused ? pausedAt : Time.time - startTime) * pitch;
                if (loop && clip != null && clip.length > 0f)
                {
                    elapsed %= clip.length;
                }
                return elapsed;
            }
            set { startTime = Time.time - value; }
        }

        public void Play()
        {
            playing = true;
            paused = false;
            startTime = Time.time;
        }

        public void PlayOneShot(AudioClip clip)
        {
        }

        public void Stop()
        {
            playing = false;
            paused = false;
        }
    }
}
