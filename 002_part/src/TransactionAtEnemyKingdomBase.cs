/*
 * Default handler for reports made in an enemy kingdom: most report methods are empty virtual
 * hooks for subclasses, while troop use and dragon health always become transactions queued on
 * Locator.Transactions. Troop counts per element add up until the transaction manager signals a
 * send, which clears them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Default base transaction at the enemy kingdom.
/// </summary>
public class TransactionAtEnemyKingdomBase : MonoBehaviour, ITransactionAtEnemyKingdom
{
	/// <summary>
	/// Maps element id to the number of uses since the last send.
	/// </summary>
	private Dictionary<int, int> troopsUsed = new Dictionary<int, int>();
    
	private void Start()
	{
		Locator.Transactions.TransactionSentDelegate += OnTransactionSent;
	}
	
	public virtual void ReportDestroyedBuildingTransaction(string elementId) {}
	
	
	public virtual void ReportUpdateRaidHistory(List<ResourceAmount> resources) {}
	
	public virtual void ReportDamagedBuilding(string elementId, float healthPercentage, ResourceAmountContainer amountsToSteal) {}
	
	public virtual void ReportStarWonTransaction() {}
	
	public virtual void ReportStealEggTransaction(string elementId) {}
	
	public virtual void ReportRaidStartTransaction() {}

	public virtual void ReportSinglePlayerStartTransaction(int level) { }
    
	public virtual void ReportingReplayID(string id, string content){	}
	
	public void ReportUsedTroopsTransaction(int elementId)
	{
		if (troopsUsed.ContainsKey(elementId))
		{
			troopsUsed[elementId] ++;
		}
		else 
		{
			troopsUsed.Add(elementId, 1);
		}
		
		// Each use queues a transaction with the running total; for example, the third use of
		// element 4 since the last send queues (4, 3).
		DragonReportUsedTroopsTransaction transaction = new DragonReportUsedTroopsTransaction(elementId, troopsUsed[elementId]);
		Locator.Transactions.EnqueueTransaction(transaction);
	}
	
	private void OnTransactionSent()
	{
		// After a send, counting restarts at 1 for each element.
		troopsUsed.Clear();
	}
	
	public void ReportDragonHealthTransaction(string elementId, float healthPercentage) 
	{
		DragonHealthTransaction transaction = new DragonHealthTransaction(elementId, healthPercentage);
		Locator.Transactions.EnqueueTransaction(transaction);
	}
}
