/*
 * Build label that appends the server and asset bundle environment names to the base text, shown
 * only when the build config enables it.
 */
using UnityEngine;

public class DragonCIBuildLabel : CIBuildLabel
{
    protected override string Text
    {
        get
        {
            return string.Format("{0}S:{1}|A:{2}|", base.Text,
                                 ServerSettings.Instance.CurrentEnvironment,
                                 AssetBundleSettings.Instance.CurrenEnvironment);
        }
    }

    void Awake()
    {
        shouldBeVisible = BuildConfig.Instance.DisplayBuildLabel;
    }
}
