// Stand-in for the Unity engine: AnimationEvent, a call that a clip makes when its time is passed: a method by name.
namespace UnityEngine
{
    public class AnimationEvent
    {
        public string functionName { get; set; }

        public float time { get; set; }
    }
}
