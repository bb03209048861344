/// <summary>
/// Raid-start transaction with only the base's components; type code 28.
/// </summary>
public class DragonRaidStartTransaction : RaidStartTransaction
{
    public DragonRaidStartTransaction() : base()
    {
    }

    public override int Type
    {
        get
        {
            return 28;
        }
    }
}
