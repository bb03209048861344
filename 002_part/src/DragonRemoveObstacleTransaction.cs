/// <summary>
/// Remove-obstacle transaction that passes an obstacle id and the bought-missing-resource flag to
/// its base; type code 46.
/// </summary>
public class DragonRemoveObstacleTransaction : RemoveObstacleTransaction
{
    public DragonRemoveObstacleTransaction(string id, bool boughtMissingResource) :
        base(id, boughtMissingResource)
    {
    }

    public override int Type
    {
        get
        {
            return 46;
        }
    }
}
