// Stand-in for the Unity engine: ScreenOrientation, which way up the screen is shown.
namespace UnityEngine
{
}
