using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the device's own alerts (the Etcetera plug-in). The scene's object registers itself as
/// Instance.
/// </summary>
public class EtceteraBridge : MonoBehaviour
{
    public static EtceteraBridge Instance { get; private set; }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void ShowNativeAlert(string title, string description, string[] buttons, List<Action> actions)
    {
        Debug.Log("Native alert: " + title + " - " + description + " [" + string.Join(", ", buttons) + "]");
    }
}
