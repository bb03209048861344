using UnityEngine;

/// <summary>
/// A label in a corner of the screen with the build's version, shown only when shouldBeVisible is
/// set (a subclass sets it from the build's config).
/// </summary>
public class CIBuildLabel : MonoBehaviour
{
    protected bool shouldBeVisible;

    /// <summary>
    /// "V:" and the version, followed by "|".
    /// </summary>
    protected virtual string Text
    {
        get
        {
            return string.Format("V:{0}|", BuildConfig.Instance.Version);
        }
    }

    void OnGUI()
    {
        if (shouldBeVisible)
        {
            GUI.Label(new Rect(10, Screen.height - 30, Screen.width - 20, 25), Text);
        }
    }
}
