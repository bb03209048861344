/// <summary>
/// Base raid outcome whose constructor sets AwardedStars and then HonorGained through abstract
/// hooks, so GetHonor may read AwardedStars. The hooks run before any subclass constructor body.
/// HasWon means at least one star.
/// </summary>
public abstract class RaidResultsBase
{
    protected const int MAX_STARS = 3;

    #region Builder

    public RaidResultsBase()
    {
        AwardedStars = GetAwardedStars();
        HonorGained = GetHonor();
    }

    #endregion

    #region Getters
    
    public int AwardedStars { get; private set; }
    public bool HasWon { get { return AwardedStars > 0; } }
    public int HonorGained { get; private set; }

    #endregion

    #region Setters

    protected abstract int GetAwardedStars();

    protected abstract int GetHonor();

    #endregion
}
