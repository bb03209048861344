using System.Collections;
using UnityEngine;

/// <summary>
/// Service that sends the transactions done at the enemy kingdom.
/// </summary>
public class EnemyKingdomReportTransactionsService : ReportTransactionsService
{
    protected const string CALL_STRING = "user/reportRaidTransactions";
    
    public override void StartService(MonoBehaviour caller, ArrayList dataList)
	{
        base.StartService(caller, dataList);
		
        // The raid target comes from DragonLevelLoader, so raid data must be loaded when this
        // runs; the enemy ID is sent alongside the user ID.
        string enemyUserID = DragonLevelLoader.Instance.DataForRaid.enemyUserData.UserID;
        
        RequestOnlineService(caller, CALL_STRING, userId, enemyUserID, data);
	}
}
