/*
 * Blocking wall that drives the off-mesh links found among its basic info's children. Loading
 * initializes each link with this wall before base loading runs. SetOffMeshLinkCostForUnit passes
 * a unit's damage to every link so each can set its cost.
 */
using UnityEngine;

public class AttackableWall : AttackableBlockingBuilding, IWallForOffMeshLink
{
    [SerializeField]
    private BuildingSubtype subtype;

    public override void OnLoaded(ElementLoadingData data)
    {
        InitializeOffMeshLinks();
        base.OnLoaded(data);
    }

    public override int Subtype { get { return (int)subtype; } }

    private DragonOffMeshLink[] OffMeshLinks
    {
        get { return BasicBuildingInfo.GetComponentsInChildren<DragonOffMeshLink>(); }
    }

    private void InitializeOffMeshLinks()
    {
        foreach (DragonOffMeshLink link in OffMeshLinks)
        {
            link.Initialize(this);
        }
    }

    public void SetOffMeshLinkCostForUnit(int unitDamage)
    {
        foreach (DragonOffMeshLink link in OffMeshLinks)
        {
            link.SetCostForUnit(unitDamage);
        }
    }
}
