/// <summary>
/// Troops-management transaction that adds a flag for whether missing resources were bought to the
/// base's time, troop and portal components; type code 14.
/// </summary>
public class CreateTroopsTransaction : TroopsManagementTransaction
{
    public CreateTroopsTransaction(string summoningPortalId, TroopSubtype troopsSubtype, bool boughtMissingResource) :
        base(summoningPortalId, troopsSubtype)
    {
        AddComponent(new ShouldBuyResourcesComponent(boughtMissingResource));
    }

    public override int Type
    {
        get
        {
            return 14;
        }
    }
}
