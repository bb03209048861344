/*
 * Computes the outcome of a raid on an enemy kingdom from EnemyKingdomManager state. The base
 * constructor first sets AwardedStars and HonorGained through the overrides below. This
 * constructor then gathers the stolen resources and reports one steal transaction per snatched
 * egg, so creating an instance has that side effect.
 */
using System.Collections.Generic;

public class RaidResults : RaidResultsBase
{
    #region Builder

    public RaidResults()
    {
        StolenAvailableResources = GetStolenAvailableResources();
        ReportStolenEggsTransactions();
    }

    #endregion

    #region Getters

    public List<EggData> StolenEggs
    { 
        get 
        {
            // HasWon relies on AwardedStars, which the base constructor set before this is first
            // read.
            if (HasWon)
            {
                return EnemyKingdomManager.Instance.EggsInRaid.SnatchedEggs.EggsData;
            }
            else
            {
                // A lost raid yields a fresh empty list, so no egg transactions are reported.
                return new List<EggData>();
            } 
        } 
    }
        
    public List<ResourceAmount> StolenAvailableResources { get; private set; }

    #endregion

    #region Setters

    private void ReportStolenEggsTransactions()
    {
        foreach (EggData stolenEgg in StolenEggs)
        {
            Locator.TransactionForEnemyKingdom.ReportStealEggTransaction(stolenEgg.NestID);
        }
    }

    #endregion

    #region Internal
    
    private List<ResourceAmount> GetStolenAvailableResources()
    {
        List<ResourceAmount> availableResources = new List<ResourceAmount>();

        // Lumber and Iron are always listed, even when 0 was stolen. Brightsteel is added only
        // when the kingdom allows stealing it, so the list has two or three entries.
        availableResources.Add(GetStolenResource(ResourceType.Lumber));
        availableResources.Add(GetStolenResource(ResourceType.Iron));

        if (EnemyKingdomManager.Instance.CanStealBrightsteel)
            availableResources.Add(GetStolenResource(ResourceType.Brightsteel));

        return availableResources;
    }

    private ResourceAmount GetStolenResource(ResourceType type)
    {
        // The enum's integer value is both the key for the stolen-amount lookup and the type
        // stored in the ResourceAmount.
        int intType = (int)type;
        int amount = EnemyKingdomManager.Instance.RaidResources.GetStolenAmount(intType);
        return new ResourceAmount(intType, amount);
    }

    protected override int GetAwardedStars()
    {
        return EnemyKingdomManager.Instance.AwardedStars;
    }

    protected override int GetHonor()
    {
        return GetHonorEarnedByStars(MAX_STARS, AwardedStars);
    }

    private int GetHonorEarnedByStars(int maxStars, int earnedStars)
    {
        int maximumHonorEarned = 0;
        int honorToLose = 0;

        EnemyUserDataManager enemyUserData = LevelLoader.Instance.DataForRaid.enemyUserData;

        // Without enemy user data, both honor values stay 0 for the shared calculation.
        if (enemyUserData != null)
        {
            maximumHonorEarned = enemyUserData.MaximumHonorToGain;
            honorToLose = enemyUserData.HonorToLose;
        }

        return SharedHelpers.GetHonorEarnedByStars(maximumHonorEarned, honorToLose, earnedStars, maxStars);
    }
    #endregion
}
