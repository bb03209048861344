/*
 * Polymorph tower defense whose loading copies the polymorph duration from its basic info onto its
 * polymorph effect. Both casts throw InvalidCastException if other effect or info types are
 * attached.
 */
using UnityEngine;

public class AttackablePolymorphTower : AttackableArmedDefensiveBuilding
{
    [SerializeField]
    private BasicBehaviorForPolymorphTower basicBehavior;

    protected override BasicBehaviorForArmedDefensiveBuilding BasicBehavior
    {
        get { return basicBehavior; }
    }

    public override int Subtype { get { return (int)BuildingSubtype.DRAGONSITE_POLYMORPHTOWER; } }

    public override void OnLoaded(ElementLoadingData data)
    {
        base.OnLoaded(data);
        PolymorphTowerEffect polymorphTowerEffect = (PolymorphTowerEffect)Effect;
        PolymorphTowerBasicInfo basicInfo = (PolymorphTowerBasicInfo)BasicInfo;
        polymorphTowerEffect.PolymorphDurationInSeconds = basicInfo.PolymorphDurationInSeconds;
    }



}
