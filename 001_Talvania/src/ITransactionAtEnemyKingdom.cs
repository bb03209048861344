/// <summary>
/// Reports what happens in a raid or a replay to the server, as transactions.
/// </summary>
public interface ITransactionAtEnemyKingdom
{
	void ReportDestroyedBuildingTransaction(string elementId);

	void ReportStealEggTransaction(string elementId);

	void ReportingReplayID(string id, string content);

	void ReportDragonHealthTransaction(string elementId, float healthPercentage);

	void ReportDamagedBuilding(string elementId, float healthPercentage, ResourceAmountContainer amountsToSteal);

	void ReportUsedTroopsTransaction(int elementId);

	void ReportRaidStartTransaction();

	void ReportSinglePlayerStartTransaction(int level);

	void ReportStarWonTransaction();

	void ReportUpdateRaidHistory(System.Collections.Generic.List<ResourceAmount> resources);
}
