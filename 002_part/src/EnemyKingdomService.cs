/*
 * Requests an enemy kingdom from "user/enemyKingdom" and exposes the parsed EnemyKingdomContainer
 * through getters that cast info. StartService builds the query from the session user id, the
 * previous raid enemy's id (empty when there is none) and the device UUID. When a revenge opponent
 * id is set, it is sent as an extra request argument. Each reply gets new, empty containers for
 * info and simulatedData before base parsing. Errors go first to a dedicated error manager, and
 * base handling runs only when that manager does not handle them.
 */
using System.Collections;
using UnityEngine;

public class EnemyKingdomService : ServiceBase
{
    protected const string CALL_STRING = "user/enemyKingdom";
    private const string UUID_KEY = "UUID";

    private ErrorManagerForEnemyKingdomService enemyErrorManger = new ErrorManagerForEnemyKingdomService();

    /// <summary>
    /// These getters use direct casts, so reading them before StartService, or while info holds
    /// another type, throws instead of returning null.
    /// </summary>
    public EnemyUserInformation EnemyUserData
    {
        get
        {
            return ((EnemyKingdomContainer)info).enemyUserData;
        }
    }

    public KingdomLoadingData EnemyKingdomData
    {
        get
        {
            return ((EnemyKingdomContainer)info).enemyKingdomData;
        }
    }

    public ResourceContainerForRaid MyTownResources
    {
        get
        {
            return ((EnemyKingdomContainer)info).GetMyTownResources();
        }
    }

    public RaidChestContainer Chest
    {
        get
        {
            return ((EnemyKingdomContainer)info).Chest;
        }
    }

    public void StartService(MonoBehaviour caller)
    {
        info = new EnemyKingdomContainer();

        Hashtable queryString = new Hashtable();
        queryString.Add("userId", DragonSessionInformation.Instance.UserId);
        // When present, the stored enemy data is cast to UserDataManager, so it must be of that
        // type.
        if (DragonLevelLoader.Instance.DataForRaid.enemyUserData != null)
        {
            queryString.Add("lastEnemyId", ((UserDataManager)DragonLevelLoader.Instance.DataForRaid.enemyUserData).UserID);
        }
        else
        {
            queryString.Add("lastEnemyId", string.Empty);
        }

        string uuid = RalratiaManager.Instance.Platform.GetUUID();
        queryString.Add(UUID_KEY, uuid);

        string opponentID = LevelLoader.Instance.DataForRaid.revengeOpponentId;

        // A non-null revenge opponent id selects the overload that also sends it; null uses the
        // overload without it.
        if (opponentID != null)
        {
            RequestOnlineService(caller, CALL_STRING, DragonSessionInformation.Instance.UserId, opponentID, queryString);
        }
        else
        {
            RequestOnlineService(caller, CALL_STRING, DragonSessionInformation.Instance.UserId, queryString);
        }
    }

    protected override void ProcessWebServiceResults(Hashtable data, string url)
    {
        info = new EnemyKingdomContainer();
        simulatedData = new EnemyKingdomContainer();
        base.ProcessWebServiceResults(data, url);
    }

    protected override void SetDebugData()
    {
        simulatedData = DebugParameters.Instance.SimulatedBackend.simulatedEnemyKingdomResults;
    }

    protected override void HandleWebServiceError(WebServiceErrorCode code, string message)
    {
        if (!enemyErrorManger.HandleWebServiceError(code, message))
        {
            base.HandleWebServiceError(code, message);
        }
    }
}
