/*
 * Requests the guilds whose names match a search string and exposes the populated collection.
 * StartService resets the result container and sends the name under the guildSearchParam field.
 * The request goes out only when the session user id is valid; otherwise a warning is logged and
 * neither event is raised.
 */
using System.Collections;
using UnityEngine;


public class SearchGuildService : GuildServiceBase
{
	#region Fields
	
	public const string GUILD_NAME = "guildSearchParam";
	protected const string CALL_STRING = "user/searchGuilds";

	#endregion
	
	#region Constructors

	public void StartService(MonoBehaviour caller, string guildName)
	{
		info = new CollectionGuildsInfoContainer();
		string userid = DragonSessionInformation.Instance.UserId;

		Hashtable paramsTable = new Hashtable();
		paramsTable.Add(GUILD_NAME, guildName);
		
		if(Helpers.IsValidUserId(userid))
		{
			RequestOnlineService(caller, CALL_STRING, userid, paramsTable);
		}
		else
		{
			Debug.LogWarning("unable to call getListGuildInfoById service because user id is invalid");
		}
	}

	public CollectionGuildsInfoContainer ContainerResult
	{
		get
		{
			return info as CollectionGuildsInfoContainer;
		}
	}

	#endregion

	#region ServiceBase
	
	protected override void ProcessWebServiceResults(Hashtable data, string url)
	{
		// Fresh containers for every response keep an earlier search from carrying over; in debug
		// builds the base then replaces simulatedData through SetDebugData before populating.
		info = new CollectionGuildsInfoContainer();
		simulatedData = new CollectionGuildsInfoContainer();

		base.ProcessWebServiceResults(data, url);
	}
	
	protected override void SetDebugData()
	{
		DebugParameters.Instance.SimulatedBackend.simulatedSession.userSessionInformation.userId = DebugParameters.Instance.SimulatedBackend.userId;
		simulatedData = DebugParameters.Instance.SimulatedBackend.guildCollection;
	}
	#endregion

}
