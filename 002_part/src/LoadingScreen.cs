/*
 * Starts loading the town as soon as this scene object starts.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
    private bool isLoadStarted = false;

    // Use this for initialization
    void Start()
    {
        LevelLoader.Instance.LoadTownDuringLoadingScreen();
    }
}
