/*
 * Air elemental troop in an enemy kingdom. It has a single melee ability with a damage bonus, path
 * finding built by its own creator in place of the nav-mesh default, and a limited life. Once
 * loaded, it damages whatever lies beneath it every second while it is still travelling. It is
 * killed after lifeDuration seconds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AirElementalAtEnemyKingdom : ElementalTroopAtEnemyKingdom
{
    [SerializeField] private MeleeAttackWithDamageBonusAbility attackAbility;
    [SerializeField] private AirElementalPathFindingCreator pathFanding;
    /// <summary>
    /// Seconds from OnLoaded until KillMe is invoked. With 60, the elemental dies a minute after
    /// loading, whatever it is doing.
    /// </summary>
    [SerializeField] private float lifeDuration = 60;

    public override TroopAbilityType AbilityType { get { return TroopAbilityType.MELEE_ATTACK; } }

    public override GroundTroopAbility ActiveAbility { get { return attackAbility; } }

    protected override List<GroundTroopAbility> AllAbilities
    {
        get
        {
            List<GroundTroopAbility> all = new List<GroundTroopAbility>();
            all.Add(attackAbility);
            return all;
        }
    }

    protected override AccumulableBonusPct DamageBonus
    {
        get
        {
            return attackAbility.DamageBonus;
        }
    }

    protected override PathFinding CreatePathFindingObject()
    {
        // This replaces the base nav-mesh path finding. It is called from the base Awake after the
        // assets are instantiated, so the CharacterController lookup finds the spawned instance.
        return pathFanding.CreatePathFindingObject(NavAgent, assetsInstance.AssetsInstance.GetComponent<CharacterController>());
    }

    public override void OnLoaded(ITroopAtEnemyKingdomLoadingData loadingData, Transform parent, Vector3 initialPosition)
    {
        base.OnLoaded(loadingData, parent, initialPosition);
        // Offsets the shadow by the negated path-finding height.
        assetsInstance.AssetsInstance.AdjustShadowYPosition(-pathFanding.YPosition);
        // The first damage tick comes one second after loading, then one every second. KillMe is
        // scheduled only once.
        InvokeRepeating(Helpers.NameOf((Action)DoDamageWhileTraveling), 1f, 1f);
        Invoke(Helpers.NameOf((Action)KillMe), lifeDuration);
    }

    protected override void SetPhysicsLayer()
    {
        base.SetPhysicsLayer();
        // Puts the spawned asset on the physics layer whose name is the faction enum value's
        // string.
        assetsInstance.AssetsInstance.gameObject.layer = LayerMask.NameToLayer(this.Faction.ToString());
    }

    private void DoDamageWhileTraveling()
    {
        if (this.PathFinding.HasReachedTarget == false && IsDead == false)
        {
            int damage = attackAbility.CalculateProducedDamage(this);
            // The damage centre is projected to y = 0, with radius 1, so it hits at ground level
            // below the elemental's position.
            Vector3 position = new Vector3(Position.x, 0, Position.z);
            EnemyKingdomManager.Instance.Targets.InflictDamageInSphere(damage, position, 1, RivalFaction, this);
        }
    }
}
