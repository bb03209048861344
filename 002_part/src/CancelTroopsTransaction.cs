/// <summary>
/// Troops-management transaction that keeps the base's portal, troop subtype and time components,
/// with type code 15.
/// </summary>
public class CancelTroopsTransaction : TroopsManagementTransaction
{
    public CancelTroopsTransaction(string summoningPortalId, TroopSubtype troopsSubtype) : base(summoningPortalId, troopsSubtype)
    {
    }

    public override int Type
    {
        get
        {
            return 15;
        }
    }
}
