// Stand-in for the Unity engine: Animation, the legacy animation player; keeps its states and which one plays, and calls the events of the clips that play.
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

        /// <summary>Adds the clip under the name (a state of that name is replaced).</summary>
        public void AddClip(AnimationClip clip, string newName)
        {
            AnimationState state;
            if (states.TryGetValue(newName, out state))
            {
                order.Remove(state);
            }
            state = new AnimationState(newName, clip);
            states[newName] = state;
            order.Add(state);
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

        /// <summary>Each frame, the events whose times the playing clips have passed.</summary>
        internal override void OnEngineUpdate(float deltaTime)
        {
            if (!enabled)
            {
                return;
            }
            foreach (AnimationState state in order.ToArray())
            {
                if (state.enabled)
                {
                    CallEvents(state);
                }
            }
        }

        /// <summary>
        /// Calls the events of the state's clip from the time reached at the last call to its time
        /// now: on each loop of a looping clip, up to the end of one that plays once.
        /// </summary>
        private void CallEvents(AnimationState state)
        {
            float from = state.EventTime;
            float to = state.time;
            state.EventTime = to;
            if (state.clip == null || to <= from)
            {
                return;
            }
            float length = state.length;
            WrapMode mode = state.wrapMode == WrapMode.Default ? wrapMode : state.wrapMode;
            if (mode != WrapMode.Loop && mode != WrapMode.PingPong)
            {
                foreach (AnimationEvent evt in state.clip.events)
                {
                    if (evt.time >= from && (evt.time < to || (evt.time == length && to >= length)))
                    {
                        CallEvent(evt);
                    }
                }
                return;
            }
            for (int loop = (int)(from / length); loop <= (int)(to / length); loop++)
            {
                foreach (AnimationEvent evt in state.clip.events)
                {
                    float time = loop * length + evt.time;
                    if (time >= from && time < to)
                    {
                        CallEvent(evt);
                    }
                }
            }
        }

        /// <summary>Calls the event's method on the scripts of this object, as SendMessage does.</summary>
        private void CallEvent(AnimationEvent evt)
        {
            bool received = false;
            foreach (Component component in gameObject.ComponentList.ToArray())
            {
                if (component is MonoBehaviour && !component.isDestroyed)
                {
                    received |= EngineHost.CallMessage(component, evt.functionName, null);
                }
            }
            if (!received)
            {
                Debug.LogError("AnimationEvent '" + evt.functionName + "' has no receiver!");
            }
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
                // The events up to the end are due before the clip stops.
                CallEvents(state);
                state.enabled = false;
                return false;
            }
            return true;
        }
    }
}
