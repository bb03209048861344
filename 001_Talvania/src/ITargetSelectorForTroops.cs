using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Finds the elements of a raid for those who attack, heal or hit an area: the closest target,
/// the elements in a sphere, the troops in a defence's range. Ranges are in tiles.
/// </summary>
public interface ITargetSelectorForTroops
{
    AttackableElement GetTargetBuildingForTroop(BuildingType preferredType, Vector3 position, bool onlyPreferredType);

    AttackableElement GetClosestInjuredTroop(Vector3 position);

    AttackableElement GetClosestHealableTroop(Vector3 position);

    AttackableElement GetClosestNonWallBuilding(Vector3 position);

    AttackableElement GetClosestTargetInArea(Faction faction, int buildingSubtype, Vector3 center, int radiusInTiles);

    AttackableElement GetClosestTargetInArea(Faction faction, BuildingType preferredType, Vector3 center, int radiusInTiles);

    List<AttackableElement> GetElementsInSphere(Faction faction, Vector3 center, int radiusInTiles);

    List<AttackableElement> GetAllBuildingsOfType(BuildingType type);

    IAttackableElement GetFirstTargetTroopInBuildingRange(Faction faction, Vector3 position, int rangeInTiles, List<TroopType> troopTypes);

    List<IAttackableElement> GetTargetTroopsInBuildingRange(Faction faction, Vector3 position, int rangeInTiles, List<TroopType> troopTypes);

    void InflictDamageInSphere(int damage, Vector3 center, int radiusInTiles, Faction attackedFaction, IDamageProducer attacker);

    void InflictDamageInSphere(int damage, Vector3 center, int radiusInTiles, IDamageProducer attacker);

    void InflictDamageToAllElements(int damage, IDamageProducer attacker);
}
