using UnityEngine;

public class StartScene : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
        // Set before the bundle check, so it is already true whichever path loads the next scene.
        DragonLevelLoader.Instance.ComesFromStartScene = true;
        CheckForLocalBundles();
	}
	
	public void CheckForLocalBundles ()
	{
        // Only Android builds with an OBB load the next scene from here, after the expansion file
        // callback. Otherwise SplashScene calls LoadNextScene.
        if (Application.platform == RuntimePlatform.Android && AssetBundleSettings.Instance.BuildWithObb)
		{
			// create the Android google play expansion file download manager (aka OBB)
			gameObject.AddComponent(typeof(GooglePlayDownloadManager));
			GooglePlayDownloadManager googlePlayManager = GetComponent<GooglePlayDownloadManager>();
			googlePlayManager.LoadGooglePlayExpansionFile(LoadNextScene);
		}		
	}
	
	public void LoadNextScene ()
	{
		DragonLevelLoader.Instance.LoadFirstLoadScene();
	}	
}
