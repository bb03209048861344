using System;

/// <summary>
/// The queue of transactions waiting to be reported to the server.
/// </summary>
public interface ITransactionManager
{
    event Action TransactionSentDelegate;
    event Action SucceededReportDelegate;

    Action AchievementsUpdated { get; set; }

    void EnqueueTransaction(Transaction t);

    void ForceTransactionReport();

    void OnSceneChange(Action onSuccess, Action onFail);
}
