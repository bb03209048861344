// Stand-in for the Unity engine: AnimationClip, a named animation with a length; holds no curves.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; } = AnimationState.PlaceholderLength;
    }
}
