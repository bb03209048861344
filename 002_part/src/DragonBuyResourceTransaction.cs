/// <summary>
/// Buy-resource transaction that passes the spent amount, the purchased type and the purchased
/// amount to its base unchanged; type code 8.
/// </summary>
public class DragonBuyResourceTransaction : BuyResourceTransaction
{
    public DragonBuyResourceTransaction(int spentResourceAmount, int purchasedResourceType, int purchasedResourceAmount) :
       base(spentResourceAmount, purchasedResourceType, purchasedResourceAmount)
    {
    }

    public override int Type
    {
        get
        {
            return 8;
        }
    }
}
