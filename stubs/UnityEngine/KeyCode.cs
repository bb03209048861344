// Stand-in for the Unity engine: KeyCode, the keyboard keys (Unity's numeric values).
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276
    }
}
