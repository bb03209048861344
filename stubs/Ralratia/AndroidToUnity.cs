// Stand-in for the Ralratia platform plug-in's bridge (Android to Unity): the listener object that keeps the install-reward result.
using UnityEngine;

public class AndroidToUnity : MonoBehaviour
{
    /// <summary>True once the plug-in reports an install reward; without a device it never does.</summary>
    public bool CPIResultOK;
}
