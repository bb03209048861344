using System.Collections;
using UnityEngine;

/// <summary>
/// Service that sends the transactions done at the own kingdom.
/// </summary>
public class DefaultReportTransactionService : ReportTransactionsService
{
    protected const string CALL_STRING = "user/reportTransactions";
    
    public override void StartService(MonoBehaviour caller, ArrayList dataList)
	{
        // The base call must run first because it fills the userId and data sent below.
        base.StartService(caller, dataList);
        
        RequestOnlineService(caller, CALL_STRING, userId, data);
	}
}
