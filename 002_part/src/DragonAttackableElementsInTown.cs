using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The elements of a raid on a dragon kingdom, with the search the treant makes for the wall that
/// blocks its way.
/// </summary>
public class DragonAttackableElementsInTown : AttackableElementsInTown
{
    /// <summary>
    /// The best path to a building within maxRadius that a standing wall blocks, with the wall
    /// links priced for the unit's damage. The debugger is given the selector to draw the paths.
    /// </summary>
    public PathToAttackableElement GetBestPathToBlockedBuilding(NavMeshPathFinding pathfinding, int unitDamageForWalls, float maxRadius, TreantNavPathDebuger debugger)
    {
        foreach (AttackableElement wall in CpuElements.FindAll(e => IsWall(e)))
        {
            AttackableWall attackableWall = wall as AttackableWall;
            if (attackableWall != null)
            {
                attackableWall.SetOffMeshLinkCostForUnit(unitDamageForWalls);
            }
        }

        List<AttackableElement> buildings = CpuElementsExceptWalls.FindAll(e => e.GetDistanceToCollider(pathfinding.Position) <= maxRadius);

        TreantTargetSelector selector = new TreantTargetSelector();
        selector.CalculatePathsToBuildings(pathfinding, buildings);
        if (debugger != null)
        {
            debugger.treantTargetSelector = selector;
        }
        return selector.TargetPath;
    }
}
