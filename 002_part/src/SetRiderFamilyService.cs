/*
 * Sends the chosen rider family, as its enum name, and the user name to the server. The user id is
 * passed as a separate argument only when Helpers.IsValidUserId accepts it.
 */
using System.Collections;
using UnityEngine;

public class SetRiderFamilyService : ServiceBase
{
    public const string FAMILY = "family";

    public const string USERNAME = "userName";

    protected const string CALL_STRING = "user/setRiderFamily";

    public void StartService(MonoBehaviour caller, DragonFamily family, string userName)
    {
        string userId = DragonSessionInformation.Instance.UserId;
        Hashtable paramsTable = new Hashtable();
        paramsTable.Add(FAMILY, family.ToString());
        paramsTable.Add(USERNAME, userName);
        if (Helpers.IsValidUserId(userId))
        {
            RequestOnlineService(caller, CALL_STRING, userId, paramsTable);
        }
        else
        {
            RequestOnlineService(caller, CALL_STRING, paramsTable);
        }
    }
}
