/*
 * Ground troop whose only ability is a plain melee attack. It adds nothing to the base behaviour
 * beyond supplying that ability and its type.
 */
using UnityEngine;
using System.Collections.Generic;

public class SimpleMeleeTroopAtEnemyKingdom : GroundTroopAtEnemyKingdom
{
    [SerializeField] private MeleeAttackTroopAbility attackAbility = new MeleeAttackTroopAbility();

    public override TroopAbilityType AbilityType { get { return TroopAbilityType.MELEE_ATTACK; } }

    public override GroundTroopAbility ActiveAbility { get { return attackAbility; } }

    protected override List<GroundTroopAbility> AllAbilities
    {
        get
        {
            // Builds a fresh list on every call; the base caches it once.
            List<GroundTroopAbility> all = new List<GroundTroopAbility>();
            all.Add(attackAbility);
            return all;
        }
    }
}
