/*
 * Overrides the enemy-kingdom hooks for PVP raids, so destroyed and damaged buildings, raid
 * history, stars, stolen eggs, raid start and replay ids each become a transaction queued on
 * Locator.Transactions. ReportSinglePlayerStartTransaction is not overridden and stays an empty
 * hook.
 */
using System.Collections.Generic;

/// <summary>
/// Transactions created in the PVP.
/// </summary>
public class TransactionAtPVP : TransactionAtEnemyKingdomBase 
{
	public override void ReportDestroyedBuildingTransaction(string elementId)
	{	
		DestroyedBuildingTransaction transaction = new DragonDestroyedBuildingTransaction(elementId);
	
		Locator.Transactions.EnqueueTransaction(transaction);
	}
	
	public override void ReportDamagedBuilding(string elementId, float healthPercentage, ResourceAmountContainer amountsToSteal) 
	{
		// The amounts to steal travel in the same transaction as the health, whereas the
		// single-player version queues one transaction per resource.
		DragonBuildingHealthTransaction transaction = new DragonBuildingHealthTransaction(elementId, healthPercentage, amountsToSteal);
		Locator.Transactions.EnqueueTransaction(transaction);
	}
	
	public override void ReportUpdateRaidHistory(List<ResourceAmount> resources) 
	{
		DragonUpdateHistoryTransaction transaction = new DragonUpdateHistoryTransaction(resources);
		Locator.Transactions.EnqueueTransaction(transaction);
	}
	
	public override void ReportStarWonTransaction() 
	{	
		DragonStarWonTransaction transaction = new DragonStarWonTransaction();
		Locator.Transactions.EnqueueTransaction(transaction);
	}
	
	public override void ReportStealEggTransaction(string elementId)
	{
		// StealEggTransaction is built directly, not through a Dragon subclass.
		StealEggTransaction transaction = new StealEggTransaction(elementId);
		Locator.Transactions.EnqueueTransaction(transaction);
	}
	
	public override void ReportRaidStartTransaction()
	{
		DragonRaidStartTransaction transaction = new DragonRaidStartTransaction();
		Locator.Transactions.EnqueueTransaction(transaction);
	}
    
	public override void ReportingReplayID(string id, string content)
	{
		// The base method is empty, so this call adds nothing before the transaction is queued.
		base.ReportingReplayID(id, content);
		
		TransactionReplayId transaction = new TransactionReplayId(id, content);
		Locator.Transactions.EnqueueTransaction(transaction);
	}
}
