/// <summary>
/// Buy-shield transaction for one shield id passed to the base; type code 35.
/// </summary>
public class DragonBuyShieldTransaction : BuyShieldTransaction
{
    public DragonBuyShieldTransaction(int shieldID)
        : base(shieldID)
    {
    }

    public override int Type
    {
        get
        {
            return 35;
        }
    }
}
