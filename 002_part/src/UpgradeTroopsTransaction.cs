/// <summary>
/// Transaction with a troop subtype, a TimeComponent and a should-buy-resources flag; it does not
/// use the troops-management base; type code 20.
/// </summary>
public class UpgradeTroopsTransaction : Transaction
{
    public UpgradeTroopsTransaction(TroopSubtype troopsSubtype, bool shouldBuyResources)
    {
        AddComponent(new TroopsComponent(troopsSubtype));
        AddComponent(new TimeComponent());
        AddComponent(new ShouldBuyResourcesComponent(shouldBuyResources));
    }

    public override int Type
    {
        get
        {
            return 20;
        }
    }
}
