/// <summary>
/// Single-target selector that locks onto the first rival troop of the targeted types that the
/// town's targets report within search range.
/// </summary>
public class FirstFoundTargetSelectorForBuildings : ArmedBuildingSingleTargetSelector
{
    protected override IAttackableElement GetLockedTarget()
    {
        ITargetSelectorForTroops targetSelector = EnemyTownManager.Instance.Targets;
        int range = Parent.TargetSearchRangeInTiles;
        return targetSelector.GetFirstTargetTroopInBuildingRange(Parent.RivalFaction, Parent.Position, range, TargetedTroopTypes);
    }
}
