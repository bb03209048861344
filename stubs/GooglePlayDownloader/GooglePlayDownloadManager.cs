// Stand-in for the Google Play expansion-file (OBB) downloader: there is no expansion file to fetch, so loading reports done at once.
using System;
using UnityEngine;

public class GooglePlayDownloadManager : MonoBehaviour
{
    /// <summary>
    /// Nothing needs downloading here: the callback runs straight away, as the real manager does when
    /// the expansion file is already on the device.
    /// </summary>
    public void LoadGooglePlayExpansionFile(Action onLoaded)
    {
        Debug.Log("[GooglePlayDownloader] no expansion file needed");
        if (onLoaded != null)
        {
            onLoaded();
        }
    }
}
