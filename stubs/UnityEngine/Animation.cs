// Stand-in for the Unity engine: Animation, the legacy animation player; keeps its states and which one plays.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour, IEnumerable
    {
        private Dictionary<string, AnimationState> stateTable = new Dictionary<string, AnimationState>();
        private List<AnimationState> stateOrder = new List<AnimationState>();

        // The instance id of the animation that made the states; a clone made by Instantiate has
        // another id and makes its own states instead of sharing the original's.
        private int stateOwnerId;

        public AnimationClip clip { get; set; }

        private Dictionary<string, AnimationState> states
        {
            get
            {
                MakeStatesOwn();
                return stateTable;
            }
        }

        private List<AnimationState> order
        {
            get
            {
                MakeStatesOwn();
                return stateOrder;
            }
        }

        public WrapMode wrapMode { get; set; }

        /// <summary>
        /// The state of the named clip. A name with no clip added gets a placeholder state
        /// (missing art), so time, speed and length can always be read and set.
        /// </summary>
        public AnimationState this[string name]
        {
            get { return GetState(name); }
        }

        public bool Play()
        {
            return clip != null && Play(clip.name);
        }

        public bool Play(string animation)
        {
            return Play(animation, PlayMode.StopSameLayer);
        }

        public bool Play(string animation, PlayMode mode)
        {
            Start(animation, mode);
            return true;
        }

        public void CrossFade(string animation)
        {
            CrossFade(animation, 0.3f, PlayMode.StopSameLayer);
        }

        public void CrossFade(string animation, float fadeLength)
        {
            CrossFade(animation, fadeLength, PlayMode.StopSameLayer);
        }

        /// <summary>The fade is instant here: the new clip plays at full weight at once.</summary>
        public void CrossFade(string animation, float fadeLength, PlayMode mode)
        {
            AnimationState state = GetState(animation);
            if (IsStatePlaying(state))
            {
                // Cross-fading to the clip that already plays keeps its time, as in Unity.
                StopOthers(state, mode);
                return;
            }
            Start(animation, mode);
        }

        public void Stop()
        {
            foreach (AnimationState state in order)
            {
                state.enabled = false;
                state.time = 0f;
            }
        }

        public bool IsPlaying(string name)
        {
            AnimationState state;
            return states.TryGetValue(name, out state) && IsStatePlaying(state);
        }

        public IEnumerator GetEnumerator()
        {
            return new List<AnimationState>(order).GetEnumerator();
        }

        private void MakeStatesOwn()
        {
            if (stateOwnerId == GetInstanceID())
            {
                return;
            }
            List<AnimationState> copies = new List<AnimationState>();
            Dictionary<string, AnimationState> table = new Dictionary<string, AnimationState>();
            foreach (AnimationState source in stateOrder)
            {
                AnimationState copy = new AnimationState(source.name, source.clip);
                copy.wrapMode = source.wrapMode;
                copy.layer = source.layer;
                copy.speed = source.speed;
                copies.Add(copy);
                table[copy.name] = copy;
            }
            stateOrder = copies;
            stateTable = table;
            stateOwnerId = GetInstanceID();
        }

        private AnimationState GetState(string name)
        {
            AnimationState state;
            if (!states.TryGetValue(name, out state))
            {
                state = new AnimationState(name, null);
                state.wrapMode = wrapMode;
                states[name] = state;
                order.Add(state);
            }
            return state;
        }

        private void Start(string animation, PlayMode mode)
        {
            AnimationState state = GetState(animation);
            StopOthers(state, mode);
            state.enabled = true;
            state.weight = 1f;
            state.time = 0f;
        }

        private void StopOthers(AnimationState playing, PlayMode mode)
        {
            foreach (AnimationState state in order)
            {
                if (state != playing && (mode == PlayMode.StopAll || state.layer == playing.layer))
                {
                    state.enabled = false;
                }
            }
        }

        /// <summary>Enabled and, when the clip plays once, not yet past its end.</summary>
        private bool IsStatePlaying(AnimationState state)
        {
            if (!state.enabled)
            {
                return false;
            }
            WrapMode mode = state.wrapMode == WrapMode.Default ? wrapMode : state.wrapMode;
            if ((mode == WrapMode.Default || mode == WrapMode.Once) && state.time >= state.length)
            {
                state.enabled = false;
                return false;
            }
            return true;
        }
    }
}
