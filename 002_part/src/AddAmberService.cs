/*
 * Sends the caller's receipt table to the "user/addAmber" endpoint and, on success, writes the
 * returned amber amount into the town resources. StartService creates a fresh result container,
 * then InitService checks the session user id before making the request. SetDataToSend adds the
 * device UUID and app version to the table when they are missing. When the reply arrives,
 * ProcessWebServiceResults rebuilds info and simulatedData through SetContainer before the base
 * class parses it. CallString, SetContainer and UpdateResources are virtual, so a subclass can
 * change the endpoint, the container type and which resources are updated.
 */
using System.Collections;
using UnityEngine;

public class AddAmberService : ServiceBase
{
    private const string CALL_STRING = "user/addAmber";
    private const string UUID_KEY = "UUID";
    private const string APP_VERSION = "app_ver";

    /// <summary>
    /// Returns false when info is null or holds another container type; otherwise returns the
    /// container's own success flag.
    /// </summary>
    public bool WasSucceeded
    {
        get
        {
            if (base.info == null || (!(info is AddAmberResultContainer)))
            {
                return false;
            }

            return (info as AddAmberResultContainer).wasSuccess;
        }
    }

    /// <summary>callString, userId and uuid to send</summary>
    public virtual void StartService(MonoBehaviour caller, Hashtable receipt)
    {
        info = new AddAmberResultContainer();
        InitService(caller, receipt);
    }

    protected virtual string CallString
    {
        get
        {
            return CALL_STRING;
        }
    }

    protected void InitService(MonoBehaviour caller, Hashtable receipt)
    {
        string userID = DragonSessionInformation.Instance.UserId;
        // With an invalid id nothing is requested and only a warning is logged.
        if (Helpers.IsValidUserId(userID))
        {
            RequestOnlineService(caller, CallString, userID, SetDataToSend(receipt));
        }
        else
        {
            Debug.LogWarning("unable to call addAmber service because user id is invalid");
        }
    }

    /// <summary>
    /// Changes and returns the caller's own table; values the caller already set for UUID or
    /// app_ver are kept, not overwritten.
    /// </summary>
    private Hashtable SetDataToSend(Hashtable receipt)
    {
        string uuid = RalratiaManager.Instance.Platform.GetUUID();
        if (!receipt.ContainsKey(UUID_KEY))
        {
            receipt.Add(UUID_KEY, uuid);
        }

        if (!receipt.ContainsKey(APP_VERSION))
        {
            receipt.Add(APP_VERSION, BuildConfig.Instance.Version);
        }

        return receipt;
    }

    protected override void ProcessWebServiceResults(Hashtable data, string url)
    {
        // Runs before base parsing so the reply fills new containers of the type that this class
        // or a subclass expects.
        SetContainer();
        base.ProcessWebServiceResults(data, url);
    }

    protected virtual void SetContainer()
    {
        info = new AddAmberResultContainer();
        simulatedData = new AddAmberResultContainer();
    }

    protected override void SetDebugData()
    {
        DebugParameters.Instance.SimulatedBackend.simulatedSession.userSessionInformation.userId =
            DebugParameters.Instance.SimulatedBackend.userId;
        simulatedData = DebugParameters.Instance.SimulatedBackend.simulatedAddAmberResults;
    }

    protected override void HandleDefaultError()
    {
        //Do not show a message here
    }

    protected override void OnFinishSuccesService()
    {
        base.OnFinishSuccesService();
        UpdateResources();
    }

    protected virtual void UpdateResources()
    {
        // Uses the as-cast result directly, so info must still hold an AddAmberResultContainer
        // when success is handled.
        int amberAmount = (info as AddAmberResultContainer).amber;

        TownManager.Instance.MyTownResources.SetAmount(3, amberAmount);
    }
}
