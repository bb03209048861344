/*
 * Applies a bonus link between dragons of one family and ground troops of one subtype: when either
 * kind joins a group, each matching troop is notified once per matching dragon, and when a
 * matching dragon leaves, each matching troop gets one removal notice. The family and subtype are
 * fixed at construction. Elements are classified at runtime by casting T to IAttackableDragon or
 * IGroundTroopForInteraction, so T can be any common type. Callers pass the affected element
 * separately from the rest of the group.
 */
using System.Collections.Generic;

public class DragonAndTroopInteractionBase<T> {
    private DragonFamily expectedDragonFamily;
    private TroopSubtype expectedTroopSubtype;

    public DragonAndTroopInteractionBase(DragonFamily dragonFamily, TroopSubtype troopSubtype) {
        expectedDragonFamily = dragonFamily;
        expectedTroopSubtype = troopSubtype;
    }

    /// <summary>
    /// An element that matches both tests runs both branches. For example, a matching troop added
    /// beside two matching dragons receives two OnModifierTroopAdded calls.
    /// </summary>
    public void OnTroopAdded(T addedTroop, List<T> otherTroops) {
        if (IsOfExpectedTroopSubtype(addedTroop)) {
            OnExpectedTroopAdded(addedTroop, otherTroops);
        }
        if (IsOfExpectedDragonFamily(addedTroop)) {
            OnExpectedDragonAdded(otherTroops);
        }
    }

    /// <summary>
    /// Only a removed dragon triggers notices; removing a matching troop calls nothing here.
    /// </summary>
    public void OnTroopRemoved(T removedTroop, List<T> otherTroops) {
        if (IsOfExpectedDragonFamily(removedTroop)) {
            OnExpectedDragonRemoved(otherTroops);
        }
    }

    private bool IsOfExpectedDragonFamily(T element) {
        IAttackableDragon attackableDragon = element as IAttackableDragon;
        if (attackableDragon != null) {
            return attackableDragon.Family == expectedDragonFamily;
        }
        return false;
    }

    private bool IsOfExpectedTroopSubtype(T element) {
        IGroundTroopForInteraction groundTroop = element as IGroundTroopForInteraction;
        if (groundTroop != null) {
            return groundTroop.SubtypeEnum == expectedTroopSubtype;
        }
        return false;
    }

    private void OnExpectedTroopAdded(T expectedTroop, List<T> otherTroops) {
        ITroopModifiableByOtherTroop troopInQuestion = expectedTroop as ITroopModifiableByOtherTroop;
        List<T> expectedBonusDragons = otherTroops.FindAll(e => IsOfExpectedDragonFamily(e));
        for (int i = 0; i < expectedBonusDragons.Count; i++) {
            troopInQuestion.OnModifierTroopAdded();
        }
    }

    private void OnExpectedDragonAdded(List<T> otherTroops) {
        List<T> expectedBoostedTroops = otherTroops.FindAll(e => IsOfExpectedTroopSubtype(e));
        foreach (ITroopModifiableByOtherTroop troopInQuestion in expectedBoostedTroops) {
            troopInQuestion.OnModifierTroopAdded();
        }
    }

    private void OnExpectedDragonRemoved(List<T> otherTroops) {
        List<T> expectedBoostedTroops = otherTroops.FindAll(e => IsOfExpectedTroopSubtype(e));
        foreach (ITroopModifiableByOtherTroop troopInQuestion in expectedBoostedTroops) {
            troopInQuestion.OnModifierTroopRemoved();
        }
    }
}
