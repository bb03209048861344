/*
 * Serializable bundle of everything a replay needs: attacker and defender data, results, kingdom
 * loading data, the action log and the troops used. The encoder fills it through write-only
 * setters and turns it into a Hashtable under fixed keys. The decoder fills the same fields
 * through the container populator, after which CreateLoadingData passes them on as
 * DragonLoadingDataForReplay.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class ReplayContainer : IReplayContainer, IContainer, IContainerToHashtable
{
	/// <summary>
	/// Each key equals the name of the matching serialized field below.
	/// </summary>
	private const string DEFENDER_DATA = "defenderData";
	private const string ATTACKER_DATA = "attackerData";
	private const string RESULTS_DATA = "resultsData";
	private const string KINGDOM_DATA = "kingdomLoadingData";
	private const string LOG = "log";
	private const string TROOPS = "troops";

	[SerializeField]
	[DataSource(DataSourceType.Mandatory)]
	private DragonReplayUserDataManager attackerData = new DragonReplayUserDataManager();

	[SerializeField]
	[DataSource(DataSourceType.Mandatory)]
	private DragonReplayUserDataManager defenderData = new DragonReplayUserDataManager();


	[SerializeField]
	[DataSource(DataSourceType.Mandatory)]
	private ReplayResultsData resultsData = new ReplayResultsData();

	[SerializeField]
	[DataSource(DataSourceType.Mandatory)]
	private KingdomLoadingData kingdomLoadingData = new KingdomLoadingData();

	[SerializeField]
	[DataSource(DataSourceType.Mandatory)]
	private ReplayLog log = new ReplayLog();

	[SerializeField]
	[DataSource(DataSourceType.Mandatory)]
	private ReplayTroopsDescription troops = new ReplayTroopsDescription();


	public DragonReplayUserDataManager AttackerData { set { attackerData = value; } }
	public DragonReplayUserDataManager DefenderData { set { defenderData = value; } }
	public ReplayResultsData ResultsData { set { resultsData = value; } }

	private RecordableCampaingLoadingData debugCampaignLoadingData;
	public KingdomLoadingDataBase KingdomLoadingData 
	{ 
		// Campaign loading data set through the setter takes precedence over kingdomLoadingData.
		private get 
		{
			if (debugCampaignLoadingData != null)
			{
				return debugCampaignLoadingData;
			}
			return kingdomLoadingData;
		}
		set 
		{
			// Each cast yields null unless the value is of that type, so setting one kind clears
			// the other. A value of neither type leaves the getter returning null.
			kingdomLoadingData = value as KingdomLoadingData;
			debugCampaignLoadingData = value as RecordableCampaingLoadingData;
		}
	}
	public ReplayLog Log { set { log = value; } }

	public ReplayTroopsDescription Troops { set { troops = value; } }

	public Hashtable ToHashTable ()
	{
		Hashtable hashTable = new Hashtable();
		hashTable.Add(DEFENDER_DATA, defenderData.ToHashTable());
		hashTable.Add(ATTACKER_DATA, attackerData.ToHashTable());
		hashTable.Add(RESULTS_DATA, resultsData.ToHashTable());
		hashTable.Add(KINGDOM_DATA, KingdomLoadingData.ToHashTable());
		hashTable.Add(LOG, log.ToHashTable());
		hashTable.Add(TROOPS, ((TroopInstanceDescriptions)troops).ToHashTable());
		return hashTable;
	}

	public DragonLoadingDataForReplay CreateLoadingData ()
	{
		// The town loading data goes through the KingdomLoadingData getter, so campaign data set
		// earlier wins here too.
		return new DragonLoadingDataForReplay()
		{
			defenderData = defenderData,
			attackerData = attackerData,
			resultsData = resultsData,
			townLoadingData = KingdomLoadingData,
			log = log,
			troops = troops
		};
	}

	#region IContainer

	/// <summary>
	/// Left empty: the decoded fields are used exactly as populated.
	/// </summary>
	public void OnDataPopulated ()
	{
		
	}

	#endregion
}
