/*
 * Queues transactions and sends them in batches through a ReportTransactionsService that a
 * subclass supplies. Update fires a timed report once canReport is set and the realtime deadline
 * has passed. A report clears canReport, and only the success path calls
 * ScheduleTransactionsReport again. After a failure, timed reports therefore stop until something
 * reschedules them, although forced, pause and quit reports still run. While a request is
 * outstanding, isWaitingForServerResponse makes further attempts return early. Both outcomes run
 * the one-shot delegates, clear them and unhook from the service.
 */
using System;
using Talvania.Utils;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class handles the reporting of transactions to the server.
/// To add a new transaction, create a new class derived from Transaction implementing
/// all desired components. Those transactions can be enqueued with EnqueueTransaction
/// </summary>
public abstract class TransactionManager : MonoBehaviour, ITransactionManager
{
    /// <summary>
    /// Raised with the current queue length before each report attempt, but only when
    /// ShouldCheckActivity is true.
    /// </summary>
    public event Action<int> CheckForActivity;
    public event Action TransactionSentDelegate;
    public event Action SucceededReportDelegate;

    /// <summary>
    /// Public one-shot field, separate from the SucceededReportDelegate event; both run on success,
    /// but only this field is cleared afterwards.
    /// </summary>
    public Action succeededReportDelegate;
    /// <summary>
    /// One-shot failure callback; it is cleared after either outcome.
    /// </summary>
    protected Action failedReportDelegate;

    protected abstract bool ShouldCheckActivity { get; }
    /// <summary>
    /// Set when a request starts and reset only by CleanUpService with a non-null service.
    /// </summary>
    private bool isWaitingForServerResponse;
    private TownSettings Settings;
    
    // Variables for timing the reporting of transactions to the server
    private const string TRANSACTION_POS_IN_SEQUENCE__KEY = "pos";
    private const string TRANSACTION_DATA_KEY = "data";
    /// <summary>
    /// Realtime deadline in seconds for the next timed report, compared with
    /// Time.realtimeSinceStartup.
    /// </summary>
    private float currentTime;
    private bool canReport;
    protected List<Transaction> transactions = new List<Transaction>();

    public Action AchievementsUpdated { get; set; }

    /// <summary>
    /// Read every time a report is scheduled, so a changed server setting takes effect at the next
    /// schedule.
    /// </summary>
    private float ReportTimeInterval { get { return ServerSettings.Instance.ReportTransactionsTimeInSeconds; } }

    public void Awake()
    {
        // ReportTransactionsToBackend dereferences Settings, so a TownSettings object must exist
        // in the scene when a batch is sent.
        Settings = FindObjectOfType(typeof(TownSettings)) as TownSettings;
        ScheduleTransactionsReport();
    }

    public void Update()
    {
        // Example: with a 30-second interval scheduled at realtime 100, the first frame at or
        // after 130 triggers the report.
        if (canReport && currentTime <= Time.realtimeSinceStartup)
        {
            ReportTransactions();
            // If the attempt returned early because a request was pending, this moves the retry
            // one interval later; after a started request, success resets the deadline anyway.
            currentTime = Time.realtimeSinceStartup + ReportTimeInterval;
        }
    }

    /// <summary>
    /// The base does nothing, so callbacks passed here run only if a subclass overrides this.
    /// </summary>
    public virtual void OnSceneChange(Action onSuccess, Action onFail)
    {
    }

    /// <summary>Enqueues a transaction to send to the server.</summary>
    public void EnqueueTransaction(Transaction t)
    {
        if (t.IsUnique)
        {
            // Earlier queued unique transactions with the same type and UniqueID are dropped, so
            // only the newest one is sent.
            DequeueUniqueTransaction(t.Type, t.UniqueID);
        }

        transactions.Add(t);
        // OnEnqueued runs only after the transaction is already in the queue.
        t.OnEnqueued();
    }

    /// <summary> Reports transactions to the server as soon as possible. </summary>
    public void ForceTransactionReport()
    {
        ReportTransactions();
    }

    protected abstract ReportTransactionsService GetReportTransactionsService();

    /// <summary>
    /// Starts the timer for the next transaction report.
    /// Will report the transactions to the server when the timer expires.
    /// </summary>
    public void ScheduleTransactionsReport()
    {
        // Overwrites the deadline rather than adding a second timer.
        currentTime = Time.realtimeSinceStartup + ReportTimeInterval;
        canReport = true;
    }

    public void DestroyMe()
    {
        Destroy(gameObject);
    }

    protected void ReportTransactions()
    {
        StartReportTansaction();
    }

    private void StartReportTansaction()
    {
        // The activity check runs even when a request is pending and this report is skipped.
        if (ShouldCheckActivity)
        {
            CheckUserActivity();
        }

        // Only one request at a time; the queue keeps growing until the pending request's callback
        // clears the flag.
        if(isWaitingForServerResponse)
        {
            return;
        }

        // Turns the timer off; only ScheduleTransactionsReport, called on success, turns it back
        // on.
        canReport = false;
        TryReportTransactions();

        // Raised after every attempt that passes the pending check, including an empty queue or a
        // send skipped by settings.
        if (TransactionSentDelegate != null)
        {
            TransactionSentDelegate();
        }
    }

    private void CheckUserActivity()
    {
        if (CheckForActivity != null)
        {
            CheckForActivity(transactions.Count);
        }
    }

    /// <summary> Removes transaction of the specified type and uniqueID in the queue. </summary>
    private void DequeueUniqueTransaction(int transactionType, string uniqueID)
    {
        transactions.RemoveAll(t => t.IsUnique && t.Type == transactionType && t.UniqueID == uniqueID);
    }

    private void TryReportTransactions()
    {
        if (transactions.Count > 0)
        {
            // ToArrayList builds a separate list before Clear, so clearing the queue does not
            // empty what was handed to the service.
            ReportTransactionsToBackend();
            transactions.Clear();
        }
        else
        {
            // Nothing queued counts as reported, so whoever waits for a report goes on.
            OnTransactionsSucceded(null);
        }
    }

    private void ReportTransactionsToBackend()
    {
        // When reporting is off or the user id is invalid, the batch is not sent but is treated as
        // a success, and the queue is cleared afterwards.
        if (Settings.ReportTransaction && Helpers.IsValidUserId(SessionInformation.Instance.UserId))
        {
            ReportTransactionsService service = GetReportTransactionsService();
            service.SucceededEvent += OnTransactionsSucceded;
            service.FailedEvent += OnTransactionsFailed;
            service.AchievementsUpdated = OnAchievementsUpdated;
            service.StartService(this, ToArrayList());
            isWaitingForServerResponse = true;
        }
        else
        {
            OnTransactionsSucceded(null);
        }
    }

    private void OnApplicationPause(bool paused)
    {
        // Reports when the app is paused, without waiting for the timer.
        if(paused)
        {
            ReportTransactions();
        }
    }

    private void OnApplicationQuit()
    {
        ReportTransactions();
    }

    /// <summary>
    /// service is null when success is signalled locally, and then the pending flag is left
    /// unchanged.
    /// </summary>
    private void OnTransactionsSucceded(ServiceBase service)
    {
        CallSuccededDelegates();
        // Runs after the callbacks, so a callback that assigns new one-shot delegates has them
        // cleared at once.
        CleanUpDelegates();
        CleanUpService(service);
        ScheduleTransactionsReport();
    }

    private void CallSuccededDelegates()
    {
        if(succeededReportDelegate != null)
        {
            succeededReportDelegate();
        }
        
        if (SucceededReportDelegate != null)
        {
            SucceededReportDelegate();
        }
    }

    /// <summary>
    /// Failure does not reschedule, so canReport stays false.
    /// </summary>
    private void OnTransactionsFailed(ServiceBase service)
    {    
        if(failedReportDelegate != null)
        {
            failedReportDelegate();
        }
        
        CleanUpDelegates();
        CleanUpService(service);
    }

    private void OnAchievementsUpdated()
    {
        if (AchievementsUpdated != null)
        {
            AchievementsUpdated();
        }
    }

    private void CleanUpService(ServiceBase service)
    {
        if (service != null)
        {
            service.SucceededEvent -= OnTransactionsSucceded;
            service.FailedEvent -= OnTransactionsFailed;
            ((ReportTransactionsService)service).AchievementsUpdated = null;
            // Only a real service clears the pending flag.
            isWaitingForServerResponse = false;
        }
    }

    private void CleanUpDelegates()
    {
        failedReportDelegate = null;
        succeededReportDelegate = null;
    }

    /// <summary>
    /// Example: three queued transactions become three tables, pos 0, 1 and 2, each with data from
    /// ToHashtable(), in queue order.
    /// </summary>
    private ArrayList ToArrayList()
    {
        ArrayList list = new ArrayList();
        int count = transactions.Count;
        for (int i = 0; i < count; i++)
        {
            Hashtable positionedTransaction = new Hashtable();
            positionedTransaction[TRANSACTION_POS_IN_SEQUENCE__KEY] = i;
            positionedTransaction[TRANSACTION_DATA_KEY] = transactions[i].ToHashtable();
            list.Add(positionedTransaction);
        }

        return list;
    }
}
