/// <summary>
/// Cancel-timegate transaction for one element id, built entirely by its base; type code 4.
/// </summary>
public class DragonCancelTimegateTransaction : CancelTimegateTransaction
{
    public DragonCancelTimegateTransaction(string elementId) : base(elementId)
    {
    }

    public override int Type
    {
        get
        {
            return 4;
        }
    }
}
