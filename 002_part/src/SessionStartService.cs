/*
 * Starts a session with the server and turns the reply into session state. The request carries the
 * game network id when one exists, and the UUID, device data and user id when the stored user id
 * is valid. A reply holding a syncConflict key yields a SyncConflictContainer, and any other reply
 * yields a SessionContainer. On success a SessionContainer is loaded through HandleSessionData and
 * supplies the calculation parameters, and banned-user and invalid-user errors get their own
 * handling.
 */
using System.Collections;
using UnityEngine;

public class SessionStartService : ServiceCalculationParameters
{
    private const string NETWORK_GAMING_ID = "networkGamingId";

    protected const string CALL_STRING = "user/startsession";

    /// <summary>
    /// Both read info through an as cast, so each is null when info holds the other container type.
    /// </summary>
    public SyncConflictContainer SyncConflict => info as SyncConflictContainer;

    private SessionContainer Container => info as SessionContainer;

    public LoadingDataForMyKingdom MyKingdomLoadingData
    {
        get
        {
            return handleSessionData.MyKingdomLoadingData;
        }
    }

    /// <summary>
    /// Valid only when info is a SessionContainer; after a sync conflict Container is null and this
    /// throws NullReferenceException.
    /// </summary>
    public SessionStateContainer SessionState => Container.userSessionInformation.session;

    private Hashtable NetworkId
    {
        get
        {
            if (DragonSessionInformation.Instance.GameNetworkId.HasNetworkId)
            {
                return DragonSessionInformation.Instance.GameNetworkId.ToHashtable();
            }

            return null;
        }
    }

    private bool isLoadingForRaidDebug;

    private HandleSessionData handleSessionData;

    private DeviceData deviceData;

    public void StartService(MonoBehaviour caller, Hashtable paramsTable, bool isLoadingForRaidDebug)
    {
        this.isLoadingForRaidDebug = isLoadingForRaidDebug;
        string userId = DragonSessionInformation.Instance.UserId;
        if (NetworkId != null)
        {
            // The caller's table is changed in place; Hashtable.Add throws if it already has this
            // key.
            paramsTable.Add(NETWORK_GAMING_ID, NetworkId);
        }
        if (Helpers.IsValidUserId(userId))
        {
            CallForStartSession(caller, userId, paramsTable);
        }
        else
        {
            RequestOnlineService(caller, CALL_STRING, paramsTable);
        }
    }

    private void CallForStartSession(MonoBehaviour caller, string userId, Hashtable paramsTable)
    {
        string uuid = RalratiaManager.Instance.Platform.GetUUID();
        // Added to the table before GetDeviceData, which receives both the uuid and the table.
        paramsTable.Add("UUID", uuid);
        Hashtable deviceData = DragonHelpers.GetDeviceData(uuid, paramsTable);
        RequestOnlineService(caller, CALL_STRING, userId, deviceData);
    }

    protected override void ProcessWebServiceResults(Hashtable data, string url)
    {
        if (data.ContainsKey("syncConflict"))
        {
            simulatedData = new SyncConflictContainer();
            info = new SyncConflictContainer();
        }
        else
        {
            simulatedData = new SessionContainer();
            info = new SessionContainer();
        }

        base.ProcessWebServiceResults(data, url);
    }

    protected override void SetDebugData()
    {
        if (SyncConflict == null)
        {
            // Copies the configured debug user id into the simulated session before using it; on a
            // sync conflict the simulated data set in ProcessWebServiceResults is kept.
            DebugParameters.Instance.SimulatedBackend.simulatedSession.userSessionInformation.userId = DebugParameters.Instance.SimulatedBackend.userId;
            simulatedData = DebugParameters.Instance.SimulatedBackend.simulatedSession;
        }
    }

    protected override void HandleWebServiceError(WebServiceErrorCode code, string message)
    {
        if (code == WebServiceErrorCode.BannedUser)
        {
            ShowBannedUserPopoup();
        }
        else if (code == WebServiceErrorCode.InvalidUserId)
        {
            OnInvalidUser();
        }
        else
        {
            base.HandleWebServiceError(code, message);
        }
    }

    private void OnInvalidUser()
    {
        // Clears the stored user id and tutorial data before the reload, so the reloaded game
        // starts without the rejected id.
        DragonSessionInformation.Instance.SetUserId(string.Empty);
        DragonHelpers.DeleteTutorialData();
        DragonLevelLoader.Instance.ReloadGame();
    }

    protected override void OnFinishSuccesService()
    {
        // Null after a sync conflict, so no session data is loaded then, but the base success
        // handling still runs.
        if (Container != null)
        {
            handleSessionData = new HandleSessionData();
            handleSessionData.LoadData(Container, isLoadingForRaidDebug);

            SetCalculationParameters(Container.calculationParameters);
        }

        base.OnFinishSuccesService();
    }

    public void ShowBannedUserPopoup()
    {
         DragonHelpers.ShowRetryMessage("ALERT_BANNED_USER_TITLE", "ALERT_BANNED_USER_DESC", "ALERT_RETRY_BTN_LABEL");
    }
}
