/// <summary>
/// Returns troop prefabs by subtype from the friend town manager singleton.
/// </summary>
public class TroopInstantiatorAtFriendTown : TroopInstantiatorAtTownBase
{
    protected override TroopAtTownBase GetPrefab(int subtype)
    {
        return FriendTownManager.Instance.GetTroopPrefab(subtype);
    }
}
