// Stand-in for the Ralratia platform plug-in's bridge (Unity to Android): answers as a device without the plug-in would; the UUID lives in PlayerPrefs, every call is logged.
using System;
using UnityEngine;

/// <summary>
/// The calls the game makes into the Android plug-in. No device is here, so banners, buttons, logos,
/// pushes and log-in requests are written to the log and never answered; the UUID is made once and kept
/// in PlayerPrefs, and the push opt-in is kept there as well.
/// </summary>
public static class UnityToAndroid
{
    private const string UuidKey = "RalratiaStandIn.UUID";
    private const string AcceptC2dmKey = "RalratiaStandIn.AcceptC2dm";

    private static GameObject listener;

    public static string getUUID()
    {
        string uuid = PlayerPrefs.GetString(UuidKey, "");
        if (string.IsNullOrEmpty(uuid))
        {
            uuid = Guid.NewGuid().ToString();
            PlayerPrefs.SetString(UuidKey, uuid);
            PlayerPrefs.Save();
        }
        return uuid;
    }

    /// <summary>Keeps the object that the plug-in sends its answers to (none come here but a handed gift).</summary>
    public static void setUnityListerner(GameObject unityListener)
    {
        listener = unityListener;
        Log("setUnityListerner(" + (listener != null ? listener.name : "null") + ")");
    }

    public static void showRalratiaLogo()
    {
        Log("showRalratiaLogo()");
    }

    public static void showNewsBanner(bool show, int bannerId)
    {
        Log("showNewsBanner(" + show + ", " + bannerId + ")");
    }

    public static void showRalratiaLiveButton(bool show)
    {
        Log("showRalratiaLiveButton(" + show + ")");
    }

    public static void showOfferButton(bool show)
    {
        Log("showOfferButton(" + show + ")");
    }

    public static void setLocalPushNotification(int type, string title, string sender, string message, string uri, int delayTime)
    {
        Log("setLocalPushNotification(" + type + ", \"" + title + "\", \"" + sender + "\", \"" + message + "\", \"" + uri
            + "\", " + delayTime + ")");
    }

    public static bool isUserAcceptC2dm()
    {
        return PlayerPrefs.GetInt(AcceptC2dmKey, 0) == 1;
    }

    public static void setUserAcceptC2dm(bool accept)
    {
        PlayerPrefs.SetInt(AcceptC2dmKey, accept ? 1 : 0);
        Log("setUserAcceptC2dm(" + accept + ")");
    }

    /// <summary>Asks for the install reward; no device answers, so no reward comes but through HandGift.</summary>
    public static void requestRalratiaGift()
    {
        Log("requestRalratiaGift()");
    }

    /// <summary>
    /// The device's answer to requestRalratiaGift when the platform has a gift for the player: the
    /// gift's data sent to the listener's OnRalratiaGift. The stand-in hands none by itself; only a
    /// test's or a run's own call does.
    /// </summary>
    public static void HandGift(string giftData)
    {
        Log("gift " + giftData);
        if (listener != null)
        {
            listener.SendMessage("OnRalratiaGift", giftData, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>1 when logged in to Ralratia Live; never, without a device.</summary>
    public static int isRalratiaLiveLogined()
    {
        return 0;
    }

    public static void requestRalratiaLiveLogin()
    {
        Log("requestRalratiaLiveLogin()");
    }

    public static void requestAuthAndFinish()
    {
        Log("requestAuthAndFinish()");
    }

    private static void Log(string call)
    {
        Debug.Log("[Ralratia] " + call);
    }
}
