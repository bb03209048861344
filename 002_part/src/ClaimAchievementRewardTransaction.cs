/// <summary>
/// Transaction holding a single AchievementComponent built from the given identifier, with type
/// code 40.
/// </summary>
public class ClaimAchievementRewardTransaction : Transaction
{
    public ClaimAchievementRewardTransaction(string identifier)
    {
        AddComponent(new AchievementComponent(identifier));
    }

    public override int Type
    {
        get
        {
            return 40;
        }
    }
}
