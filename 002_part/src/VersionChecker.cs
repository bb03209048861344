/*
 * Checks the client build version against the version a remote service reports. If the client
 * version is equal or newer, the success callback runs. Otherwise a native popup is shown whose
 * accept button opens the store page for the current platform. StartCheck must run first, because
 * it sets the comparer, version and callback that CheckVersions uses.
 */
using System;
using UnityEngine;

[Serializable]
public class VersionChecker
{
    private const string IOS_STORE_URL = "https://itunes.apple.com/app/id{0}?at=YOUR_AFFILIATE_TOKEN";
    private const string ANDROID_STORE_URL = "https://play.google.com/store/apps/details?id={0}";

    [SerializeField] PopUpData versionControlPopupData;

    private string clientVersion;
    private VersionNumberComparer comparer;
    private Action OnCheckSuccessed;

    public void StartCheck(Action onCheckSuccessed, MonoBehaviour caller)
    {
        comparer = new VersionNumberComparer();
        // AreEqualOrGreater throws ArgumentException for an empty version. It isn't caught here.
        clientVersion = BuildConfig.Instance.Version;
        OnCheckSuccessed = onCheckSuccessed;

        StartVersionControlService(caller);
    }

    private void CheckVersions(ServiceBase service)
    {
        string remoteVersion = (service as VersionControlService).CurrentVersion;
        // This is also true when the client is ahead: client 1.3 against remote 1.2 passes. Client
        // 1.0 against remote 1.0.1 fails and shows the popup.
        bool areVersionsEqual = comparer.AreEqualOrGreater(clientVersion, remoteVersion);

        if (areVersionsEqual)
        {
            OnCheckSuccessed();
        }
        else
        {
            ShowDifferentVersionsPopup();
        }
    }

    void OnFiledCallService(ServiceBase service)
    {
        // On failure only this handler is detached, and the success callback is not run.
        service.FailedEvent -= OnFiledCallService;
    }

    private void StartVersionControlService(MonoBehaviour caller)
    {
        VersionControlService versionControlService = new VersionControlService();
        versionControlService.SucceededEvent += CheckVersions;
        versionControlService.FailedEvent += OnFiledCallService;
        versionControlService.StartService(caller);
    }

    private void ShowDifferentVersionsPopup()
    {
        versionControlPopupData.acceptButton.pressCallback = OpenStoreURL;
        Locator.PopUp.ShowNative(versionControlPopupData);
    }

    private void OpenStoreURL()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The package name or app id replaces the {0} placeholder; on any other platform
            // nothing opens.
            Application.OpenURL(ANDROID_STORE_URL.Replace("{0}", BuildConfig.Instance.AndroidNamespace));
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL(IOS_STORE_URL.Replace("{0}", BuildConfig.Instance.IosAppId));
        }
    }
}
