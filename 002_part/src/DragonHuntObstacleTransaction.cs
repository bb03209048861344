/// <summary>
/// Hunt-obstacle transaction that passes the id, the tile and the bought-missing-resource flag to
/// its base; type code 47.
/// </summary>
public class DragonHuntObstacleTransaction : HuntObstacleTransaction
{
    public DragonHuntObstacleTransaction(string id, Tile tile, bool boughtMissingResource)
        : base(id, tile, boughtMissingResource)
    {
    }

    public override int Type
    {
        get
        {
            return 47;
        }
    }
}
