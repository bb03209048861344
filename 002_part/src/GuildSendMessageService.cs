using System.Collections;
using UnityEngine;

/// <summary>
/// Sends a message to every member of the player's guild; it reaches their inboxes.
/// </summary>
public class GuildSendMessageService : GuildServiceBase
{
    public const string MESSAGE = "message";
    protected const string CALL_STRING = "user/sendGuildMessage";

    /// <summary>
    /// With an invalid user id nothing is sent and no event fires.
    /// </summary>
    public void StartService(MonoBehaviour caller, string message)
    {
        string userId = DragonSessionInformation.Instance.UserId;

        Hashtable paramsTable = new Hashtable();
        paramsTable.Add(MESSAGE, message);

        if (Helpers.IsValidUserId(userId))
        {
            RequestOnlineService(caller, CALL_STRING, userId, paramsTable);
        }
        else
        {
            Debug.LogWarning("unable to call sendGuildMessage service because user id is invalid");
        }
    }
}
