/*
 * Attackable building whose only own behavior is reporting its inspector-set subtype.
 */
using UnityEngine;

public class AttackableGenericBuilding : AttackableBuildingBase
{
    [SerializeField]
    private BuildingSubtype subtype;

    public override int Subtype { get { return (int)subtype; } }
}
