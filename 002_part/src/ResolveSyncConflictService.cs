/*
 * Sends the discarded and selected ids, plus the game network id as a nested table, to the
 * conflict-resolution endpoint; handling of the reply is left to ServiceBase.
 */
using System.Collections;
using UnityEngine;

public class ResolveSyncConflictService : ServiceBase
{
    private const string ID_Discarded_KEY = "talvaniaIdDiscarded";

    private const string ID_SELECTED_KEY = "talvaniaIdSelected";

    private const string GAME_NETWORK_ID_KEY = "networkGamingId";

    protected const string CALL_STRING = "user/resolveConflict";

    public void StartService(MonoBehaviour caller, string idDiscarded, string idSelected)
    {
        Hashtable paramTable = new Hashtable();
        paramTable.Add(ID_Discarded_KEY, idDiscarded);
        paramTable.Add(ID_SELECTED_KEY, idSelected);
        paramTable.Add(GAME_NETWORK_ID_KEY, DragonSessionInformation.Instance.GameNetworkId.ToHashtable());
        RequestOnlineService(caller, CALL_STRING, paramTable);
    }
}
