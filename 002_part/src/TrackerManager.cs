using Talvania.Utils;
using GA;
using UnityEngine;

using Logger = Talvania.Utils.Logger;

/// <summary>
/// Responsible for tracking the game analytics events.
/// </summary>
public class TrackerManager : MonoBehaviour
{
    #region Private Vars

    /// <summary>
    /// Event names are colon-separated paths built from these prefixes, e.g. "Raid:PVP:" + "Skip"
    /// gives "Raid:PVP:Skip".
    /// </summary>
    private const string RAID_PVP = "Raid:PVP:";
    private const string RESOURCES_EARNED = "Resources:Earned:";
    
    /// <summary>
    /// Editor only logs events; GameAnalytics also sends them to the analytics API.
    /// </summary>
    private enum ContainerEvents
    {
        Editor,
        GameAnalytics
    }

    [SerializeField]
    private ContainerEvents containerEvents;

    #endregion


    #region Public Properties

    /// <summary>
    /// The current instance.
    /// </summary>
    public static TrackerManager Instance { get; private set; }

    #endregion
    
    #region Private Properties

    private bool CanTrackEvents
    {
        get
        {
            return containerEvents == ContainerEvents.GameAnalytics &&
                   Helpers.IsOnMobilePlatform &&
                   !Debug.isDebugBuild;
        }
    }

    #endregion

    #region Behaviour Messages

    /// <summary>
    /// Only the first instance registers itself; later ones stay alive but are not reachable
    /// through Instance.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    #endregion
    
    #region Public Methods

    /// <summary>
    /// Saves that a <see cref="RaidPVP"/> has been started.
    /// </summary>
    public void StartRaidPVP()
    {
        TrackGameDesignEvent(RAID_PVP + "Start", 1f);
    }
    
    /// <summary>
    /// Saves that a <see cref="RaidPVP"/> has been skipped.
    /// </summary>
    public void SkipRaidPVP(float secondsLeft)
    {
        TrackGameDesignEvent(RAID_PVP + "Skip", secondsLeft);
    }

    /// <summary>
    /// Saves that a <see cref="RaidPVP"/> has been retreated.
    /// </summary>
    public void RetreatRaidPVP(float secondsLeft)
    {
        TrackGameDesignEvent(RAID_PVP + "Retreat", secondsLeft);
    }
    
    /// <summary>
    /// Saves that a <see cref="RaidPVP"/> has been completed.
    /// </summary>
    public void SaveRaidPVPComplete(float stars, float secondsLeft, float honor)
    {
        TrackGameDesignEvent(RAID_PVP + "Complete:Stars", stars);
        TrackGameDesignEvent(RAID_PVP + "Complete:TimeLeft", secondsLeft);
        TrackGameDesignEvent(RAID_PVP + "Complete:Honor", honor);
    }

    /// <summary>
    /// Saves that an <see cref="Egg"/> has been stolen at the <see cref="RaidPVP"/> completion.
    /// </summary>
    public void SaveRaidPVPEggStolen(string eggType)
    {
        // The egg type is part of the event name, so each type is counted under its own event with
        // value 1.
        TrackGameDesignEvent(RAID_PVP + "Complete:EggStolen:" + eggType, 1f);
    }

    /// <summary>
    /// Saves that a <see cref="Resource"/> earned from a <see cref="RaidPVP"/>.
    /// </summary>
    public void EarnedCurrencyRaidPVPWon(string currencyType, float currencyAmount)
    {
        // Example: ("Wood", 100) gives "Resources:Earned:Wood:Raid:PVPWon" with value 100.
        TrackGameDesignEvent(RESOURCES_EARNED + currencyType + ":Raid:PVPWon", currencyAmount);
    }
    
    #endregion

    #region Private Methods

    /// <summary>
    /// Saves the Game Analytics event.
    /// </summary>
    private void TrackGameDesignEvent(string eventName, float eventValue)
    {
        // Sending depends only on containerEvents; the log line below runs in both modes.
        if (containerEvents == ContainerEvents.GameAnalytics)
        {
            API.Design.NewEvent(eventName, eventValue);
        }
        
        Logger.Log("GAME ANALYTICS: " + eventName + " --> " + eventValue, DebugLogType.AppSaveLogger);
    }

    #endregion
}
