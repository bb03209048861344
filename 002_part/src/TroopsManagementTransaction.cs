/// <summary>
/// Abstract base that adds time, troop subtype and summoning portal id components, in that order;
/// subclasses supply Type.
/// </summary>
public abstract class TroopsManagementTransaction : Transaction
{
    public TroopsManagementTransaction(string summoningPortalId, TroopSubtype troopsSubtype)
    {
        AddComponent(new TimeComponent());
        AddComponent(new TroopsComponent(troopsSubtype));
        AddComponent(new ElementComponent(summoningPortalId));
    }
}
