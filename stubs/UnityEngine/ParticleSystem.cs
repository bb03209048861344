// Stand-in for the Unity engine: ParticleSystem, keeps its settings and whether it plays; draws nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool playing;
        private bool paused;
        private float startTime;
        private float pausedAt;

        public float duration { get; set; } = 5f;

        public bool loop { get; set; } = true;

        public float startDelay { get; set; }

        public float startLifetime { get; set; } = 5f;

        public float playbackSpeed { get; set; } = 1f;

        /// <summary>
        /// Playing from Play until Stop; one that doesn't loop stops by itself after its
        /// duration and its particles' lifetime.
        /// </summary>
        public bool isPlaying
        {
            get
            {
                if (!playing || paused)
                {
                    return false;
                }
                if (!loop && time >= startDelay + duration + startLifetime)
                {
                    playing = false;
                    return false;
                }
                return true;
            }
        }

        /// <summary>Seconds since Play, at the playback speed.</summary>
        public float time
        {
            get
            {
                if (!playing)
                {
                    return 0f;
                }
                return (paused ? pausedAt : Time.time - startTime) * playbackSpeed;
            }
        }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.playing = true;
                system.paused = false;
                system.startTime = Time.time;
            }
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.playing = false;
                system.paused = false;
            }
        }

        private ParticleSystem[] Systems(bool withChildren)
        {
            if (!withChildren)
            {
                return new ParticleSystem[] { this };
            }
            ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>(true);
            return systems != null && systems.Length > 0 ? systems : new ParticleSystem[] { this };
        }
    }
}
