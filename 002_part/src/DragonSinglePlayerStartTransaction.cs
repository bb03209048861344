/// <summary>
/// Single-player start transaction that passes a level number to its base; type code 42.
/// </summary>
public class DragonSinglePlayerStartTransaction : SinglePlayerStartTransaction
{
    public DragonSinglePlayerStartTransaction(int level)
        : base(level)
    {
    }

    public override int Type
    {
        get
        {
            return 42;
        }
    }
}
