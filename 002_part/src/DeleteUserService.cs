/*
 * Asks the online service to delete the current session user, but only when the user id is valid;
 * otherwise it logs a warning and sends nothing.
 */
using UnityEngine;

public class DeleteUserService : ServiceBase
{
    protected const string CALL_STRING = "user/delete";

    public void StartService(MonoBehaviour caller)
    {
        string userId = DragonSessionInformation.Instance.UserId;
        if (Helpers.IsValidUserId(userId))
        {
            this.RequestOnlineService(caller, CALL_STRING, userId);
        }
        else
        {
            Debug.LogWarning("unable to call deleteUser service because user id is invalid");
        }
    }
}
