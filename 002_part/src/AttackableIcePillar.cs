/*
 * Ice pillar defense. After base loading it gives its ice pillar effect the basic info as freeze
 * data and ties effect activation to every target-list change of its selector.
 */
using UnityEngine;

public class AttackableIcePillar : AttackableArmedDefensiveBuilding
{
    [SerializeField]
    private BasicBehaviorForIcePillar basicBehavior;

    protected override BasicBehaviorForArmedDefensiveBuilding BasicBehavior
    {
        get { return basicBehavior; }
    }

    public override int Subtype { get { return (int)BuildingSubtype.DRAGONSITE_ICEPILLAR; } }

    public override void OnLoaded(ElementLoadingData data)
    {
        base.OnLoaded(data);
        IcePillarEffect icePillarEffect = (IcePillarEffect)Effect;
        icePillarEffect.Data = (IcePillarBasicInfo)BasicInfo;
        TargetSelector.TargetListChanged += OnActivateEffect;
    }



}
