using UnityEngine;

/// <summary>
/// Watches the player's activity through the transactions reported: when no report has found a
/// transaction to send for the time-out, the player is told the session is over and a new one
/// starts when they accept.
/// </summary>
public class TransactionsActivityChecker
{
    private const string TITLE_KEY = "POPUP_USER_ACTIVITY_TIMEOUT_TITLE";
    private const string DESCRIPTION_KEY = "POPUP_USER_ACTIVITY_TIMEOUT_DESC";
    private const string ACCEPT_KEY = "POPUP_USER_ACTIVITY_TIMEOUT_ACCEPT";

    private float timeOutInSeconds;
    private float lastActivityTime;
    private bool hasTimedOut;

    public TransactionsActivityChecker(TransactionManager transactionManager, float timeOutInSeconds)
    {
        this.timeOutInSeconds = timeOutInSeconds;
        lastActivityTime = Time.realtimeSinceStartup;
        transactionManager.CheckForActivity += OnCheckForActivity;
    }

    /// <summary>
    /// Shows the time-out pop-up once, on the first frame after the time-out.
    /// </summary>
    public void Update()
    {
        if (!hasTimedOut && Time.realtimeSinceStartup - lastActivityTime >= timeOutInSeconds)
        {
            hasTimedOut = true;
            Locator.PopUpOnUserActivityTimeOut.Show(CreatePopUpData());
        }
    }

    /// <summary>
    /// Raised before each report with the number of transactions waiting; any waiting transaction
    /// is activity.
    /// </summary>
    private void OnCheckForActivity(int pendingTransactions)
    {
        if (pendingTransactions > 0)
        {
            lastActivityTime = Time.realtimeSinceStartup;
        }
    }

    private PopUpData CreatePopUpData()
    {
        PopUpData data = new PopUpData();
        data.title.localizationKey = TITLE_KEY;
        data.description.localizationKey = DESCRIPTION_KEY;
        data.acceptButton.label.localizationKey = ACCEPT_KEY;
        data.acceptButton.pressCallback = LevelLoader.Instance.LoadStartSessionScene;
        data.resourceButton.isEnabled = false;
        return data;
    }
}
