/*
 * Sends the chosen rider family for the session user to the user/setRiderFamily call.
 */
using System.Collections;
using UnityEngine;

public class ServiceChangeRider : ServiceBase
{
	#region Constants
	private const string CALL_STRING = "user/setRiderFamily";
	private const string FAMILY = "family";

	#endregion
	#region Constructors
	public ServiceChangeRider()
	{
	}

	public void StartService(MonoBehaviour caller, DragonFamily newFamily)
	{
		string userId = DragonSessionInformation.Instance.UserId;
		
		Hashtable paramsTable = new Hashtable();
		// The family is sent by enum name, and the base appends the user id to the call path only
		// when the id is valid.
		paramsTable.Add(FAMILY, newFamily.ToString());

		RequestOnlineService(caller, CALL_STRING, userId, paramsTable);
	}

	#endregion
}
