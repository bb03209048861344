using System;
using Talvania.Utils;
using UnityEngine;

/// <summary>
/// The platform's terms of use. Showing them again after they were accepted on this device answers
/// at once.
/// </summary>
public class RalratiaTerms
{
    private const string ACCEPTED_KEY = "RalratiaTermsAccepted";

    public bool WereAccepted
    {
        get { return PlayerPrefs.GetInt(ACCEPTED_KEY, 0) == 1; }
    }

    /// <summary>
    /// The terms are the page of LinkSettings; going on past them is taking them, and then
    /// onAccepted is called.
    /// </summary>
    public void Show(Action onAccepted)
    {
        if (!WereAccepted)
        {
            Logger.Log("Terms of use shown: " + LinkSettings.Instance.termsAndConditions, DebugLogType.Startup);
            PlayerPrefs.SetInt(ACCEPTED_KEY, 1);
            PlayerPrefs.Save();
        }
        onAccepted();
    }
}
