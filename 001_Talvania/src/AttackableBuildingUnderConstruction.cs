/*
 * Marks a building under construction as its own always-targetable element type, with a
 * parameterless OnLoaded that only runs OnElementLoaded.
 */
using UnityEngine;

public abstract class AttackableBuildingUnderConstruction : AttackablePlacedElement
{
    public override ElementType ElementType
    {
        get { return ElementType.BuildingUnderConstruction; }
    }

    public override bool CanBeAttackTarget
    {
        get { return true; }
    }

    public void OnLoaded()
    {
        OnElementLoaded();
    }
}
