/*
 * Turns an attackable placed element into a building whose incoming attacks pass through its
 * status modifiers. A shield that covers the attacker absorbs the damage and becomes the point
 * projectiles aim at. Once dead, the building reports its element ID to the enemy-kingdom
 * transaction service.
 */
using UnityEngine;

public abstract class AttackableBuildingBase : AttackablePlacedElement
{
    public override ElementType ElementType
    {
        get { return ElementType.Building; }
    }

    public BasicBuildingInfo BasicBuildingInfo
    {
        get { return BasicAttackableInfo as BasicBuildingInfo; }
    }

    public override bool CanBeAttackTarget
    {
        get { return true; }
    }

    /// <summary>
    /// Each building owns its own modifiers. Update advances them every frame, and OnLoaded tags
    /// them with the object's name.
    /// </summary>
    private BuildingStatusModifiers statusModifiers = new BuildingStatusModifiers();
    protected BuildingStatusModifiers StatusModifiers { get { return statusModifiers; } }
    public IBuildingStatusModifierList StatusModifierList { get { return StatusModifiers; } }

    public override void OnLoaded (ElementLoadingData data)
    {
        base.OnLoaded (data);
        StatusModifiers.parentName = name;
    }

    protected override void OnDead()
    {
        base.OnDead();
        ReportDestroyedBuildingTransaction();
    }

    private void ReportDestroyedBuildingTransaction()
    {
        Locator.TransactionForEnemyKingdom.ReportDestroyedBuildingTransaction(BasicBuildingInfo.ElementID);
    }

    /// <summary>
    /// Damage is all-or-nothing: when a shield covers this attacker, the whole amount goes to the
    /// shields and the element's own damage handling is skipped.
    /// </summary>
    public override void TakeDamage(int damage, IDamageProducer attacker)
    {
        if (StatusModifiers.HasShieldForAttacker(attacker))
            StatusModifiers.MakeShieldsAbsorbDamage(damage, attacker);
        else
            base.TakeDamage(damage, attacker);
    }

    public override DataForReceivingAttack GetDataForReceivingAttack(IDamageProducer currentAttacker)
    {
        // Starts from the element's normal aim data and overrides it only under the same shield
        // check TakeDamage uses.
        DataForReceivingAttack data = base.GetDataForReceivingAttack(currentAttacker);

        if (StatusModifiers.HasShieldForAttacker(currentAttacker))
        {
            data.targetPositionForProjectiles = StatusModifiers.GetImpactShieldPosition(data.targetPositionForProjectiles, currentAttacker);
            data.impactType = ImpactType.Shield;
        }

        return data;
    }

    protected virtual void Update()
    {
        StatusModifiers.Update();
    }
}
