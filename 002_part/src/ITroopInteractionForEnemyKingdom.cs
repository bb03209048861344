using System.Collections.Generic;

/// <summary>
/// A boost between troops in a raid, told when a troop joins or leaves it.
/// </summary>
public interface ITroopInteractionForEnemyKingdom
{
    void OnTroopAdded(AttackableElement addedTroop, List<AttackableElement> otherTroops);

    void OnTroopRemoved(AttackableElement removedTroop, List<AttackableElement> otherTroops);
}
