
/// <summary>
/// Classifies attackable elements and damage producers by building type, building subtype or troop
/// type. Each element check first tests ElementType, then casts to the concrete building or troop
/// class and compares one field of it. The list overloads accept any type in the list. No state is
/// kept between calls.
/// </summary>
public static class AttackableElementTypeUtils
{
    public static bool IsElementOfBuildingType(AttackableElement element, BuildingType type)
    {
        // Because && short-circuits, the cast runs only after ElementType reports a building, so a
        // troop returns false without being cast.
        return element.ElementType == ElementType.Building && ((AttackableBuildingBase)element).BasicBuildingInfo.BuildingTypeForEnemyKigdom == type;
    }

    public static bool IsElementOfBuildingType(AttackableElement element, System.Collections.Generic.List<BuildingType> validTypes)
    {
        if (element.ElementType != ElementType.Building)
            return false;
        AttackableBuildingBase attackableBuildingBase = element as AttackableBuildingBase;
        // An empty list makes every building return false.
        if (!validTypes.Contains(attackableBuildingBase.BasicBuildingInfo.BuildingTypeForEnemyKigdom))
            return false;
        return true;
    }

    public static bool IsElementOfBuildingSubtype(AttackableElement element, int subtype)
    {
        // Compares only the numeric Subtype, whatever the building type is.
        return element.ElementType == ElementType.Building && ((AttackableBuildingBase)element).BasicBuildingInfo.Subtype == subtype;
    }

    public static bool IsDamageProducerOfTroopType(IDamageProducer damageProducer, TroopType type)
    {
        // The as cast gives null for any other producer, including a null argument, so those cases
        // return false.
        TroopAtEnemyTown troopAtEnemyTown = damageProducer as TroopAtEnemyTown;
        if (troopAtEnemyTown != null)
            return troopAtEnemyTown.TroopType == type;
        return false;
    }

    public static bool IsElementOfTroopType(IAttackableElement element, TroopType type)
    {
        return element.ElementType == ElementType.Troop && ((TroopAtEnemyTown)element).TroopType == type;
    }

    public static bool IsElementOfTroopType(IAttackableElement element, System.Collections.Generic.List<TroopType> validTypes)
    {
        if (element.ElementType != ElementType.Troop)
            return false;
        TroopAtEnemyTown troopAtEnemyTown = element as TroopAtEnemyTown;
        // Troops whose type is absent from the list, or any troop when the list is empty, return
        // false.
        if (!validTypes.Contains(troopAtEnemyTown.TroopType))
            return false;
        return true;
    }
}
