/*
 * Asks the server to verify the user by sending the game network id table plus the device UUID.
 * UserId then reads the user id from the reply; its direct cast throws while info is not a
 * ValidateUserIdContainer.
 */
using System.Collections;
using UnityEngine;

public class ValidateUserIdService : ServiceBase
{
    private const string UUID_KEY = "UUID";

    protected const string CALL_STRING = "user/verificateId";

    public string UserId => ((ValidateUserIdContainer)info).talvaniaUserId;

    public void StartService(MonoBehaviour caller)
    {
        Hashtable hashtable = DragonSessionInformation.Instance.GameNetworkId.ToHashtable();
        hashtable.Add(UUID_KEY, RalratiaManager.Instance.Platform.GetUUID());
        RequestOnlineService(caller, CALL_STRING, hashtable);
    }

    protected override void ProcessWebServiceResults(Hashtable data, string url)
    {
        simulatedData = new ValidateUserIdContainer();
        info = new ValidateUserIdContainer();
        base.ProcessWebServiceResults(data, url);
    }
}
