/// <summary>
/// Manager of a raid on another player's kingdom: the raid is recorded for the defender's replay.
/// </summary>
public class PVPKingdomManager : PVPKingdomManagerBase
{
    /// <summary>
    /// Null whenever the current TownManager is not a PVPKingdomManager.
    /// </summary>
    public static new PVPKingdomManager Instance
    {
        get { return TownManager.Instance as PVPKingdomManager; }
    }

    protected override IReplayEventRecorder CreateReplayEventRecorder()
    {
        return new ReplayRecorder(this);
    }
}
