/*
 * Serializable set of canned responses and containers; ReportTransactionsService.SetDebugData
 * reads simulatedTransactionResults from it.
 */
using System.Collections;
using System;

[Serializable]
public class SimulatedBackend
{
    public WebServiceErrorCode responseCode;
    public string responseMessage = string.Empty;
    public string userId;
    public SessionContainer simulatedSession;
    public GameDataContainer gameDataForTutorial;
    public EggBreedingContainer eggBreeding;

    public TransactionResultsContainer simulatedTransactionResults;
    public AddAmberResultContainer simulatedAddAmberResults;
    public EnemyKingdomContainer simulatedEnemyKingdomResults;
    
    public CollectionGuildsInfoContainer guildCollection;
	public GuildDetailedInfoContainer guildDetailedInfo;
	public FriendContainer simulatedFriendKingdom;
    
    /// <summary>
    /// Encodes only the code, as the enum name, and the message into a JSON object; the containers
    /// are left out.
    /// </summary>
    public string GetSimulatedResponse()
    {
        var hashtable = new Hashtable();
        hashtable["code"] = responseCode.ToString();
        hashtable["message"] = responseMessage.ToString();

        return JSON.JsonEncode(hashtable);
    }
}
