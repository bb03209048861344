/*
 * Transaction manager for the player's own kingdom that always raises the activity check and uses
 * DefaultReportTransactionService. On a scene change it reports the queued transactions with
 * one-shot callbacks, or calls onSuccess directly when the queue is empty.
 */
using System;
using Talvania.Utils;

public class TransactionManagerAtMyKingdom : TransactionManager
{
    protected override bool ShouldCheckActivity
    {
        get 
        {
            return true;
        }
    }

    public override void OnSceneChange(Action onSuccess, Action onFail)
    {
        if (transactions.Count > 0)
        {
            // If a request is already pending, ReportTransactions returns early and these
            // callbacks run when that request finishes.
            succeededReportDelegate = onSuccess;
            failedReportDelegate = onFail;
            ReportTransactions();
        }
        else
        {
            Logger.Log("There is no transactions to report, execute succeeded delegate instead", DebugLogType.Backend);

            if (onSuccess != null)
            {
                onSuccess();
            }
        }
    }

    protected override ReportTransactionsService GetReportTransactionsService()
    {
        return new DefaultReportTransactionService();
    }
}
