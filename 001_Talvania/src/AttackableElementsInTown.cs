using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every element of a raid, the defender's and the attacker's, as they are loaded and until they
/// die, and the searches over them. Only living elements that can be attacked are ever found.
/// </summary>
public class AttackableElementsInTown : ITargetSelectorForTroops
{
    private List<AttackableElement> elements = new List<AttackableElement>();

    /// <summary>
    /// The defender's living elements but its walls; troops go for these.
    /// </summary>
    public List<AttackableElement> CpuElementsExceptWalls
    {
        get { return elements.FindAll(e => IsValidTarget(e) && e.Faction == Faction.Enemy && !IsWall(e)); }
    }

    public void Add(AttackableElement element)
    {
        if (!elements.Contains(element))
        {
            elements.Add(element);
        }
    }

    public void Remove(AttackableElement element)
    {
        elements.Remove(element);
    }

    /// <summary>
    /// The defender's living elements that can be attacked.
    /// </summary>
    protected List<AttackableElement> CpuElements
    {
        get { return elements.FindAll(e => IsValidTarget(e) && e.Faction == Faction.Enemy); }
    }

    #region ITargetSelectorForTroops

    /// <summary>
    /// The closest building of the preferred type; without one, the closest element but walls,
    /// unless onlyPreferredType.
    /// </summary>
    public AttackableElement GetTargetBuildingForTroop(BuildingType preferredType, Vector3 position, bool onlyPreferredType)
    {
        List<AttackableElement> candidates = CpuElementsExceptWalls;
        AttackableElement preferred = GetClosest(candidates.FindAll(e => AttackableElementTypeUtils.IsElementOfBuildingType(e, preferredType)), position);
        if (preferred != null || onlyPreferredType)
        {
            return preferred;
        }
        return GetClosest(candidates, position);
    }

    /// <summary>
    /// The closest of the defender's elements but walls.
    /// </summary>
    public AttackableElement GetClosestNonWallBuilding(Vector3 position)
    {
        return GetClosest(CpuElementsExceptWalls, position);
    }

    public AttackableElement GetClosestInjuredTroop(Vector3 position)
    {
        return GetClosest(elements.FindAll(e => IsValidTarget(e) && e.ElementType == ElementType.Troop && e.NeedsHealing), position);
    }

    /// <summary>
    /// The closest troop that could be healed, other than one standing at the position itself.
    /// </summary>
    public AttackableElement GetClosestHealableTroop(Vector3 position)
    {
        return GetClosest(elements.FindAll(e => IsValidTarget(e) && e.ElementType == ElementType.Troop && e.CanBeHealed && Vector3.Distance(e.Position, position) > 0.01f), position);
    }

    public AttackableElement GetClosestTargetInArea(Faction faction, int buildingSubtype, Vector3 center, int radiusInTiles)
    {
        List<AttackableElement> inArea = GetElementsInSphere(faction, center, radiusInTiles);
        return GetClosest(inArea.FindAll(e => AttackableElementTypeUtils.IsElementOfBuildingSubtype(e, buildingSubtype)), center);
    }

    /// <summary>
    /// The closest building of the preferred type in the area; without one, the closest element
    /// in the area but walls.
    /// </summary>
    public AttackableElement GetClosestTargetInArea(Faction faction, BuildingType preferredType, Vector3 center, int radiusInTiles)
    {
        List<AttackableElement> inArea = GetElementsInSphere(faction, center, radiusInTiles);
        AttackableElement preferred = GetClosest(inArea.FindAll(e => AttackableElementTypeUtils.IsElementOfBuildingType(e, preferredType)), center);
        if (preferred != null)
        {
            return preferred;
        }
        return GetClosest(inArea.FindAll(e => !IsWall(e)), center);
    }

    /// <summary>
    /// The living elements of the faction whose collider is within the radius of the center.
    /// </summary>
    public List<AttackableElement> GetElementsInSphere(Faction faction, Vector3 center, int radiusInTiles)
    {
        float radius = TownManager.Instance.ConvertTilesToWorldUnits(radiusInTiles);
        return elements.FindAll(e => IsValidTarget(e) && e.Faction == faction && e.GetDistanceToCollider(center) <= radius);
    }

    public List<AttackableElement> GetAllBuildingsOfType(BuildingType type)
    {
        return CpuElements.FindAll(e => AttackableElementTypeUtils.IsElementOfBuildingType(e, type));
    }

    public IAttackableElement GetFirstTargetTroopInBuildingRange(Faction faction, Vector3 position, int rangeInTiles, List<TroopType> troopTypes)
    {
        List<IAttackableElement> troops = GetTargetTroopsInBuildingRange(faction, position, rangeInTiles, troopTypes);
        return troops.Count > 0 ? troops[0] : null;
    }

    /// <summary>
    /// The living troops of the faction and types within the range, measured on the floor.
    /// </summary>
    public List<IAttackableElement> GetTargetTroopsInBuildingRange(Faction faction, Vector3 position, int rangeInTiles, List<TroopType> troopTypes)
    {
        float range = TownManager.Instance.ConvertTilesToWorldUnits(rangeInTiles);
        List<IAttackableElement> result = new List<IAttackableElement>();
        foreach (AttackableElement element in elements)
        {
            if (IsValidTarget(element) && element.Faction == faction
                && AttackableElementTypeUtils.IsElementOfTroopType(element, troopTypes)
                && GetFloorDistance(element.Position, position) <= range)
            {
                result.Add(element);
            }
        }
        return result;
    }

    public void InflictDamageInSphere(int damage, Vector3 center, int radiusInTiles, Faction attackedFaction, IDamageProducer attacker)
    {
        foreach (AttackableElement element in GetElementsInSphere(attackedFaction, center, radiusInTiles))
        {
            element.TakeDamage(damage, attacker);
        }
    }

    /// <summary>
    /// Hits the defender's elements in the sphere.
    /// </summary>
    public void InflictDamageInSphere(int damage, Vector3 center, int radiusInTiles, IDamageProducer attacker)
    {
        InflictDamageInSphere(damage, center, radiusInTiles, Faction.Enemy, attacker);
    }

    /// <summary>
    /// Hits every living element of the defender.
    /// </summary>
    public void InflictDamageToAllElements(int damage, IDamageProducer attacker)
    {
        foreach (AttackableElement element in CpuElements)
        {
            element.TakeDamage(damage, attacker);
        }
    }

    #endregion

    protected static bool IsValidTarget(AttackableElement element)
    {
        return element != null && !element.IsDead && element.CanBeAttackTarget;
    }

    protected static bool IsWall(AttackableElement element)
    {
        return AttackableElementTypeUtils.IsElementOfBuildingType(element, BuildingType.Wall);
    }

    protected static AttackableElement GetClosest(List<AttackableElement> candidates, Vector3 position)
    {
        AttackableElement closest = null;
        float closestDistance = float.PositiveInfinity;
        foreach (AttackableElement candidate in candidates)
        {
            float distance = candidate.GetDistanceToCollider(position);
            if (distance < closestDistance)
            {
                closest = candidate;
                closestDistance = distance;
            }
        }
        return closest;
    }

    private static float GetFloorDistance(Vector3 a, Vector3 b)
    {
        Vector3 offset = a - b;
        offset.y = 0;
        return offset.magnitude;
    }
}
