/// <summary>
/// Raid outcome for a replay: stars come from ReplayKingdomManager and honor from the recorded
/// results in the replay loading data, both read once during base construction.
/// </summary>
public class ReplayResults : RaidResultsBase
{
    #region Builder

    public ReplayResults()
    {
    }

    #endregion

    #region Getters

    private DragonLoadingDataForReplay ReplayData
    {
        get { return DragonLevelLoader.Instance.DragonDataForReplay; }
    }
    #endregion

    #region Setters

    protected override int GetAwardedStars()
    {
        return ReplayKingdomManager.Instance.AwardedStars;
    }

    protected override int GetHonor()
    {
        return ReplayData.resultsData.HonorGained;
    }

    #endregion
}
