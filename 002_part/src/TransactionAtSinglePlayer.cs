/// <summary>
/// Transactions created in a single player kingdom.
/// </summary>
public class TransactionAtSinglePlayer : TransactionAtEnemyKingdomBase 
{    
    public override void ReportDamagedBuilding(string elementId, float healthPercentage, ResourceAmountContainer amountsToSteal) 
    {	
        // Checks resource types 0 to 5 and queues one steal transaction for each type with a
        // positive amount; amounts {0,50,0,0,20,0} queue (1,50) and (4,20). Health percentage is
        // not sent.
        for (int i = 0; i < 6; i++) 
        {
            int amount = amountsToSteal.GetAmount(i);
            
            if (amount <= 0) {
                continue; 
            }

            DragonReportStealResourcesTransaction transaction = new DragonReportStealResourcesTransaction(i, amount);
            Locator.Transactions.EnqueueTransaction(transaction);
        }
    }

    public override void ReportStarWonTransaction()
    {
        Locator.Transactions.EnqueueTransaction(new DragonStarWonTransaction());
    }

    /// <summary>
    /// Only this subclass turns the start hook into a queued transaction carrying the level.
    /// </summary>
    public override void ReportSinglePlayerStartTransaction(int level)
    {
        DragonSinglePlayerStartTransaction transaction = new DragonSinglePlayerStartTransaction(level);
        Locator.Transactions.EnqueueTransaction(transaction);
    }
}
