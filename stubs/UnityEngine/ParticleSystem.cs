// Stand-in for the Unity engine: ParticleSystem, keeps its settings and whether it plays; draws nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool playing;
        private bool paused;
        private float startTime;
        private float pausedAt;
        private int emittedCount;

        public float duration { get; set; } = 5f;

        public bool loop { get; set; } = true;

        public bool playOnAwake { get; set; } = true;

        public float startDelay { get; set; }

        public float startLifetime { get; set; } = 5f;

        public float startSpeed { get; set; } = 5f;

        public float startSize { get; set; } = 1f;

        public float startRotation { get; set; }

        public Color startColor { get; set; } = new Color(1f, 1f, 1f, 1f);

        public float emissionRate { get; set; } = 10f;

        public bool enableEmission { get; set; } = true;

        public float playbackSpeed { get; set; } = 1f;

        public float gravityModifier { get; set; }

        public int maxParticles { get; set; } = 1000;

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

        public bool isStopped
        {
            get { return !isPlaying && !paused; }
        }

        public bool isPaused
        {
            get { return paused; }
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

        /// <summary>Particles alive: those emitted by Emit since the last Clear (nothing simulates the rest).</summary>
        public int particleCount
        {
            get { return emittedCount; }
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

        public void Pause()
        {
            Pause(true);
        }

        public void Pause(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                if (system.playing && !system.paused)
                {
                    system.paused = true;
                    system.pausedAt = Time.time - system.startTime;
                }
            }
        }

        public void Clear()
        {
            Clear(true);
        }

        public void Clear(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.emittedCount = 0;
            }
        }

        public void Emit(int count)
        {
            emittedCount = System.Math.Min(maxParticles, emittedCount + count);
        }

        public bool IsAlive()
        {
            return IsAlive(true);
        }

        public bool IsAlive(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                if (system.isPlaying)
                {
                    return true;
                }
            }
            return false;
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
