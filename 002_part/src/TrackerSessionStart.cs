using System;
using UnityEngine;

using Logger = Talvania.Utils.Logger;
using Object = UnityEngine.Object;
using Talvania.Utils;

using GA;

/// <summary>
/// Handles the tracking parameters.
/// </summary>
public class TrackerSessionStart : MonoBehaviour
{
    #region Public Properties

    public static TrackerSessionStart Instance { get; private set; }

    #endregion
    
    
    #region Private Properties

    /// <summary>
    /// Indicates if an user has created already or not.
    /// </summary>
    public bool HasBeenCreatedAnUser { get; private set; }

    /// <summary>
    /// True if an user can be created.
    /// </summary>
    private bool CanCreateUser
    {
        // Turns false for good after the first CreateUser call, so Update starts creation at most
        // once per instance.
        get { return !HasBeenCreatedAnUser && IsValidUserId; }
    }

    /// <summary>
    /// True if the user has a valid ID.
    /// </summary>
    private bool IsValidUserId
    {
        // Both "-1" and a null or empty ID count as having no user yet.
        get { return DragonSessionInformation.Instance.UserId != "-1" && !string.IsNullOrEmpty(DragonSessionInformation.Instance.UserId); }
    }

    #endregion
    
    #region Behaviour Messages

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // Removes only this component, not its GameObject.
            DestroyImmediate(this);
        }
    }

    /// <summary>
    /// Polls every frame until a valid user ID appears.
    /// </summary>
    private void Update()
    {
        if (!CanCreateUser)
            return;
        
        CreateUser(DragonSessionInformation.Instance.UserId);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Sends the communication to create a user.
    /// </summary>
    public void CreateUser(string user)
    {
        // Set first so the next Update does not call this again.
        HasBeenCreatedAnUser = true;

        SettingsGA.Build = BuildConfig.Instance.Version;
		
		if (!Application.isEditor)
		{
			Logger.Log("Start to track for this user: " + user, DebugLogType.AppSaveLogger);
		}
	}

    #endregion
}
