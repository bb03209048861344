// Stand-in for the Unity engine: AnimationEvent, a call that a clip makes when its time is passed: a method by name, given the parameter that method takes.
namespace UnityEngine
{
    public class AnimationEvent
    {
        public string functionName { get; set; }

        public float time { get; set; }

        public int intParameter { get; set; }

        public Object objectReferenceParameter { get; set; }
    }
}
