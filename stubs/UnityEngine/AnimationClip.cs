// Stand-in for the Unity engine: AnimationClip, a named animation with a length and its events; holds no curves.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        private List<AnimationEvent> eventList = new List<AnimationEvent>();

        public float length { get; set; } = AnimationState.PlaceholderLength;

        /// <summary>The clip's events, in the order of their times.</summary>
        public AnimationEvent[] events
        {
            get { return eventList.ToArray(); }
        }

        public void AddEvent(AnimationEvent evt)
        {
            int index = eventList.FindIndex(e => e.time > evt.time);
            eventList.Insert(index < 0 ? eventList.Count : index, evt);
        }
    }
}
