/*
 * Opens the fan page in a platform-specific way behind one interface. FacebookAppHelper picks the
 * editor, iOS or Android implementation once in its constructor, and any non-editor, non-iPhone
 * platform gets the Android one. It passes the Japanese or default app and web addresses from
 * LinkSettings. iOS tries the app address and may also open the web address, Android checks the
 * installed package list first, and the editor always opens the web address.
 */
using System;
using UnityEngine;

public interface IFacebookHelper
{
	void OpenFanPage(string appPage, string address);
}

public class FacebookHelperiOS : IFacebookHelper
{
	public void OpenFanPage(string appPage, string address)
	{
		float beforeTime = Time.timeSinceLevelLoad;
                        
		Application.OpenURL(appPage);
		// The web address is also opened when Time.timeSinceLevelLoad has advanced by no more than
		// one second across the app-address call.
		if (Time.timeSinceLevelLoad - beforeTime <= 1f)
		{
			Application.OpenURL(address);
		}
	}
}

public class FacebookHelperAndroid : IFacebookHelper
{
	public void OpenFanPage(string appPage, string address)
	{
		// The app address is used only when a package with exactly this name is installed.
		if (checkPackageAppIsPresent("com.facebook.katana"))
		{
			Application.OpenURL(appPage);
		}
		else
		{
			Application.OpenURL(address);
		}
	}

    private bool checkPackageAppIsPresent(string package)
	{
		// Queries the Android PackageManager through JNI and compares every installed package name
		// exactly, so the cost grows with the number of installed packages.
		var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		var pm = activity.Call<AndroidJavaObject>("getPackageManager");
		var installedPackages = pm.Call<AndroidJavaObject>("getInstalledPackages", 0);
		var numInstalledPackages = installedPackages.Call<int>("size");
        for (int i = 0; i < numInstalledPackages; i++)
        {
			var p = installedPackages.Call<AndroidJavaObject>("get", i);
            var n = p.Get<string>("packageName");
            if (n.CompareTo(package) == 0)
            {
                return true;
            }
        }
        return false;
    }
}

public class FacebookHelperEditor : IFacebookHelper
{
	public void OpenFanPage(string appPage, string address)
	{
		Application.OpenURL(address);
	}
}

public class FacebookAppHelper
{
	private IFacebookHelper facebookHelper;
	
	public FacebookAppHelper()
	{
		// The editor is checked first because, while in the editor, Application.platform reports
		// the editor rather than the build target.
		if (Application.isEditor)
		{
			facebookHelper = new FacebookHelperEditor();
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			facebookHelper = new FacebookHelperiOS();
		}
		else
		{
			facebookHelper = new FacebookHelperAndroid();
		}
	}
	
	public void OpenFanPage()
	{
		if (Locator.LangClient.IsJapanese())
		{
			facebookHelper.OpenFanPage(LinkSettings.Instance.facebookAppPageJapanese, LinkSettings.Instance.facebookAddressJapanese);
		}
		else
		{
			facebookHelper.OpenFanPage(LinkSettings.Instance.facebookAppPage, LinkSettings.Instance.facebookAddress);
		}
	}
}
