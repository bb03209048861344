// Stand-in for the Unity engine: base of what a coroutine can yield to wait.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
