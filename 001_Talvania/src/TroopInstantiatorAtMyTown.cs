/// <summary>
/// Returns troop prefabs by subtype from the player's town manager singleton.
/// </summary>
public class TroopInstantiatorAtMyTown : TroopInstantiatorAtTownBase
{
    protected override TroopAtTownBase GetPrefab(int subtype)
    {
        return MyTownManager.Instance.GetTroopPrefab(subtype);
    }
}
