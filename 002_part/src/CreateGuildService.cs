using System.Collections;
using UnityEngine;

/// <summary>
/// Creates a guild led by the player, with the name, description, privacy and required honor the
/// player chose. The answer is the new guild's summary.
/// </summary>
public class CreateGuildService : GuildServiceBase
{
    public const string GUILD_NAME = "guildName";
    public const string DESCRIPTION = "description";
    public const string TYPE_OF_GUILD = "typeOfGuild";
    public const string REQUIRED_HONOR = "requiredHonor";
    protected const string CALL_STRING = "user/createGuild";

    public GuildsInfoDataContainer ContainerResult
    {
        get { return info as GuildsInfoDataContainer; }
    }

    /// <summary>
    /// With an invalid user id nothing is sent and no event fires.
    /// </summary>
    public void StartService(MonoBehaviour caller, IGuildOracleDataForCreation guildData)
    {
        string userId = DragonSessionInformation.Instance.UserId;

        Hashtable paramsTable = new Hashtable();
        paramsTable.Add(GUILD_NAME, guildData.Name);
        paramsTable.Add(DESCRIPTION, guildData.Description);
        paramsTable.Add(TYPE_OF_GUILD, guildData.SelectedPrivacityOption.ToString());
        paramsTable.Add(REQUIRED_HONOR, guildData.HonorRequired);

        if (Helpers.IsValidUserId(userId))
        {
            RequestOnlineService(caller, CALL_STRING, userId, paramsTable);
        }
        else
        {
            Debug.LogWarning("unable to call createGuild service because user id is invalid");
        }
    }

    protected override void ProcessWebServiceResults(Hashtable data, string url)
    {
        info = new GuildsInfoDataContainer();
        base.ProcessWebServiceResults(data, url);
    }
}
