/// <summary>
/// Boost transaction for one element id passed to the base; type code 17.
/// </summary>
public class DragonBoostTransaction : BoostTransaction
{
    public DragonBoostTransaction(string elementId)
        : base(elementId)
    {
    }

    public override int Type
    {
        get
        {
            return 17;
        }
    }
}
