using System.Collections;
using UnityEngine;

/// <summary>
/// Reads the gizmos the player was given and has not used yet, and keeps them in
/// DragonGlobalParams.UserGizmosData.
/// </summary>
public class GizmosService : ServiceBase
{
    protected const string CALL_STRING = "user/getGizmos";

    /// <summary>
    /// With an invalid user id nothing is requested and no event fires.
    /// </summary>
    public void StartService(MonoBehaviour caller)
    {
        string userId = DragonSessionInformation.Instance.UserId;
        if (Helpers.IsValidUserId(userId))
        {
            RequestOnlineService(caller, CALL_STRING, userId);
        }
        else
        {
            Debug.LogWarning("unable to call getGizmos service because user id is invalid");
        }
    }

    protected override void ProcessWebServiceResults(Hashtable data, string url)
    {
        info = new UserGizmosContainer();
        base.ProcessWebServiceResults(data, url);
    }

    /// <summary>
    /// The gizmos are stored before the success event, so its listeners read the new list.
    /// </summary>
    protected override void OnFinishSuccesService()
    {
        DragonGlobalParams.Instance.UserGizmosData = (info as UserGizmosContainer).Gizmos;
        base.OnFinishSuccesService();
    }
}
