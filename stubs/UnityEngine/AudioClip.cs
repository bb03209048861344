// Stand-in for the Unity engine: AudioClip, a sound known by name and length; holds no samples.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>Length in seconds (0 for a placeholder clip).</summary>
        public float length { get; set; }
    }
}
