// Stand-in for the Unity engine: AnimationState, one named clip of an Animation with its time and speed.
namespace UnityEngine
{
    public class AnimationState
    {
        /// <summary>The length of a clip that isn't here (missing art), in seconds.</summary>
        public const float PlaceholderLength = 1f;

        private float timeValue;
        private float speedValue = 1f;
        private bool enabledValue;
        private float lastClock;

        internal AnimationState(string name, AnimationClip clip)
        {
            this.name = name;
            this.clip = clip;
        }

        public string name { get; set; }

        public AnimationClip clip { get; private set; }

        /// <summary>The time up to which the clip's events have been called; setting the time moves it there.</summary>
        internal float EventTime { get; set; }

        public float length
        {
            get { return clip != null ? clip.length : PlaceholderLength; }
        }

        /// <summary>Seconds into the clip; while enabled it advances with the frame clock at the state's speed.</summary>
        public float time
        {
            get
            {
                Advance();
                return timeValue;
            }
            set
            {
                Advance();
                timeValue = value;
                EventTime = value;
            }
        }

        public float speed
        {
            get { return speedValue; }
            set
            {
                Advance();
                speedValue = value;
            }
        }

        public float weight { get; set; }

        public int layer { get; set; }

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                Advance();
                enabledValue = value;
                lastClock = Time.time;
            }
        }

        public WrapMode wrapMode { get; set; }

        private void Advance()
        {
            float now = Time.time;
            if (enabledValue)
            {
                timeValue += (now - lastClock) * speedValue;
            }
            lastClock = now;
        }
    }
}
