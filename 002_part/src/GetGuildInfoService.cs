using System.Collections;
using UnityEngine;

/// <summary>
/// Reads one guild's details: its description, join requirement and members.
/// </summary>
public class GetGuildInfoService : GuildServiceBase
{
    public const string GUILD_ID = "guildId";
    protected const string CALL_STRING = "user/getGuildInfo";

    public GuildDetailedInfoContainer ContainerResult
    {
        get { return info as GuildDetailedInfoContainer; }
    }

    /// <summary>
    /// With an invalid user id nothing is sent and no event fires.
    /// </summary>
    public void StartService(MonoBehaviour caller, string guildId)
    {
        string userId = DragonSessionInformation.Instance.UserId;

        Hashtable paramsTable = new Hashtable();
        paramsTable.Add(GUILD_ID, guildId);

        if (Helpers.IsValidUserId(userId))
        {
            RequestOnlineService(caller, CALL_STRING, userId, paramsTable);
        }
        else
        {
            Debug.LogWarning("unable to call getGuildInfo service because user id is invalid");
        }
    }

    protected override void ProcessWebServiceResults(Hashtable data, string url)
    {
        info = new GuildDetailedInfoContainer();
        base.ProcessWebServiceResults(data, url);
    }
}
