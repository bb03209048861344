using UnityEngine;

/// <summary>
/// Something in a raid that can be targeted and damaged: a troop, a dragon or a building.
/// </summary>
public interface IAttackableElement
{
    ElementType ElementType { get; }

    Faction Faction { get; }

    bool IsDead { get; }

    Vector3 Position { get; }

    void TakeDamage(int damage, IDamageProducer attacker);

    DataForReceivingAttack GetDataForReceivingAttack(IDamageProducer currentAttacker);
}
