/*
 * Shows the current platform's splash images once the terms prompt calls back. At start every
 * image is hidden except the platform's own list. Each splash is then hidden in turn after
 * logoWaitTime seconds, followed by the white background, before the next scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplashScene : MonoBehaviour {

    [SerializeField] private List<SimpleSprite> allImages;
    [SerializeField] private List<SimpleSprite> androidSplashList;
    [SerializeField] private List<SimpleSprite> iosSplashList;
    [SerializeField] private SimpleSprite whiteBrackground;
    [SerializeField] private StartScene startScene;
    [SerializeField] private float logoWaitTime = 3;

    /// <summary>
    /// iOS uses its own list; every other platform, the editor included, uses the Android list.
    /// </summary>
    private List<SimpleSprite> SplashList { get { return Application.platform == RuntimePlatform.IPhonePlayer ? iosSplashList : androidSplashList; } }

    void Start()
    {
        RalratiaManager.Instance.Terms.Show(StartSplashScreens);
        ShowOnlyToCurrentPlatform();
    }

    void ShowOnlyToCurrentPlatform()
    {
        foreach (SimpleSprite image in allImages)
        {
            image.Hide(true);
        }

        foreach (SimpleSprite splash in SplashList)
        {
            splash.Hide(false);
        }
    }

    void StartSplashScreens ()
    {
        StartCoroutine(WaitForSplash());
	}

    IEnumerator WaitForSplash()
    {
        foreach (SimpleSprite splash in SplashList)
        {
            // The wait comes before each hide, so 3 splashes with a 3 second wait take 9 seconds
            // before the next scene loads.
            yield return new WaitForSeconds(logoWaitTime);
            if (splash != null)
            {
                splash.Hide(true);
            }
        }

        if (whiteBrackground != null)
        {
            whiteBrackground.Hide(true);
        }

        // An Android build with an expansion file loads the next scene from StartScene's callback.
        if (!(Application.platform == RuntimePlatform.Android && AssetBundleSettings.Instance.BuildWithObb))
        {
            startScene.LoadNextScene();
        }
    }
}
