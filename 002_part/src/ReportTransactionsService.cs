/*
 * Builds the payload for reporting queued transactions and, after a successful reply, copies the
 * returned inbox messages, achievements, quests and daily mission counters into game state.
 * Subclasses call StartService first to fill userId and data, then send the request themselves.
 * ProcessWebServiceResults resets the result containers before the base parses the reply, and
 * OnFinishSuccesService then reads them through Container.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Base implementation for the service that will send the transactions to the server.
/// </summary>
public abstract class ReportTransactionsService : ServiceBase
{
    #region Protected Vars
    
    public const string TRANSACTIONS_DATA_KEY = "transactions";
	
	public const string UUID_KEY = "UUID";
	
	public System.Action AchievementsUpdated;

    protected string userId;
    protected Hashtable data;

    private ErrorManagerForTransactionService transactionErrorManager = new ErrorManagerForTransactionService();
    #endregion
	
	#region Private Properties
	
	private ChallengesData ChallengesData { get { return Locator.ChallengesData as ChallengesData; } }
	
	/// <summary>
	/// Casts info to the results container; the cast yields null if info holds another type.
	/// </summary>
	private TransactionResultsContainer Container { get { return info as TransactionResultsContainer; } }
	
	#endregion
    
    #region Public Methods
    
    public virtual void StartService(MonoBehaviour caller, ArrayList dataList) 
	{
        userId = DragonSessionInformation.Instance.UserId;

        data = new Hashtable();
        data.Add(TRANSACTIONS_DATA_KEY, dataList);
		
		string uuid = RalratiaManager.Instance.Platform.GetUUID();
		data.Add(UUID_KEY, uuid);
	}
    
    protected override void ProcessWebServiceResults(Hashtable data, string url)
    {
        // New containers for each reply, so the base fills empty ones and results from an earlier
        // reply do not carry over.
        info = new TransactionResultsContainer();
        simulatedData = new TransactionResultsContainer();

        base.ProcessWebServiceResults(data, url);
    }
    
    #endregion
    
    #region Implemented methods
    
    protected override void SetDebugData()
    {
        simulatedData = DebugParameters.Instance.SimulatedBackend.simulatedTransactionResults;
    }

    protected override void HandleWebServiceError(WebServiceErrorCode code, string message)
    {
        // The transaction error manager gets the first look; only errors it reports as unhandled
        // reach the base handler.
        if (!transactionErrorManager.HandleWebService(code, message))
        {
            base.HandleWebServiceError(code, message);
        }
    }

    protected override void OnFinishSuccesService()
    {
		AddMessage();
		AddAchievements();
		AddQuests();
		UpdateMissionCounters();

		// The base call comes after all four updates, so game state is current when it runs.
		base.OnFinishSuccesService();
    }
	
	/// <summary>
	/// Adds the incoming messages.
	/// </summary>
	private void AddMessage()
	{
		// Adds the unread count onto the running total and appends the new messages instead of
		// replacing the inbox.
		DragonGlobalParams.Instance.InboxMessages.NotReadedMessages += Container.newInboxMessages.NotReadedMessages;
		DragonGlobalParams.Instance.InboxMessages.Messages.AddRange(Container.newInboxMessages.Messages);
	}
	
	/// <summary>
	/// Adds achievements generated during the request.
	/// </summary>
	private void AddAchievements()
	{
		// Only a non-empty list replaces the stored achievements and fires AchievementsUpdated; an
		// empty reply keeps the old ones.
		if (Container.myAchievementsData.Count > 0)
		{		
			ChallengesData.UserAchievements = Container.myAchievementsData;
			
			if (AchievementsUpdated != null)
			{
				AchievementsUpdated();
			}
		}
	}
	
	/// <summary>
	/// Adds quests.
	/// </summary>
	private void AddQuests()
	{
		// The null checks skip the quest update when challenge data or its quest manager is
		// absent.
		if (ChallengesData != null && ChallengesData.QuestManager != null)
		{
			ChallengesData.QuestManager.UpdateData(Container.questsData);
		}
	}
	
	/// <summary>
	/// Updates the mission counters.
	/// </summary>
	private void UpdateMissionCounters()
	{
		if (ChallengesData != null && ChallengesData.DailyMissions != null)
		{
			// Passes the current mission list back in along with the new mission data and
			// counters.
			ChallengesData.DailyMissions.SetUp(Container.missionsData, Container.missionCounters, ChallengesData.DailyMissions.DailyMissions);
		}
	}
    
    #endregion
}
