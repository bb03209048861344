using System.Collections;
using UnityEngine;

/// <summary>
/// Changes the description, privacy and required honor of the player's guild.
/// </summary>
public class EditGuildService : GuildServiceBase
{
    public const string GUILD_ID = "guildId";
    public const string DESCRIPTION = "description";
    public const string TYPE_OF_GUILD = "typeOfGuild";
    public const string REQUIRED_HONOR = "requiredHonor";
    protected const string CALL_STRING = "user/editGuild";

    /// <summary>
    /// With an invalid user id nothing is sent and no event fires.
    /// </summary>
    public void StartService(MonoBehaviour caller, string guildId, GuildDataForEdit dataForEdit)
    {
        string userId = DragonSessionInformation.Instance.UserId;

        Hashtable paramsTable = new Hashtable();
        paramsTable.Add(GUILD_ID, guildId);
        paramsTable.Add(DESCRIPTION, dataForEdit.Description);
        paramsTable.Add(TYPE_OF_GUILD, dataForEdit.Privacity);
        paramsTable.Add(REQUIRED_HONOR, dataForEdit.Honor);

        if (Helpers.IsValidUserId(userId))
        {
            RequestOnlineService(caller, CALL_STRING, userId, paramsTable);
        }
        else
        {
            Debug.LogWarning("unable to call editGuild service because user id is invalid");
        }
    }
}
