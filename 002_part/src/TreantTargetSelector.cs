/*
 * Chooses a treant's target from paths to buildings. It computes a path to each candidate and
 * keeps only paths whose first wall is still standing. Research buildings are preferred over
 * others; within the same preference, the shortest path wins.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Collections.ObjectModel;

public class TreantTargetSelector
{
    public ReadOnlyCollection<PathToAttackableElement> PossiblePathsForDebug { get { return possiblePaths.AsReadOnly(); } }

    public PathToAttackableElement TargetPath { get; private set; }

    private List<PathToAttackableElement> possiblePaths = new List<PathToAttackableElement>();

    public void CalculatePathsToBuildings(NavMeshPathFinding pathfinding, List<AttackableElement> buildings)
    {
        possiblePaths.Clear();

        foreach (AttackableElement building in buildings)
        {
            possiblePaths.Add(new PathToAttackableElement(pathfinding, building));
        }

        CalculateBestPath(possiblePaths);
    }

    private void CalculateBestPath(List<PathToAttackableElement> paths)
    {
        // TargetPath stays null if no candidate path is blocked by a living wall.
        TargetPath = null;
        float minDistanceToDestination = float.PositiveInfinity;

        foreach (PathToAttackableElement path in paths)
        {
            CheckIfIsTheNearestPathToABuildingBlockedByAWall(path, ref minDistanceToDestination);
        }
    }

    private void CheckIfIsTheNearestPathToABuildingBlockedByAWall(PathToAttackableElement testPath, ref float minDistanceToDestination)
    {
        if (testPath.FirstWallInPath != null && (testPath.FirstWallInPath.IsDead == false))
        {
            // A preferred path replaces a non-preferred one regardless of distance. Otherwise a
            // path replaces the current one only if it is shorter, and a non-preferred path never
            // replaces a preferred one. Example: paths in the order non-research 10, research 30,
            // research 20 end on the research path at 20.
            if ((testPath.Distance < minDistanceToDestination && (TargetPath == null || IsPathToPreferedBuilding(TargetPath) == false || IsPathToPreferedBuilding(testPath))) || (IsPathToPreferedBuilding(testPath) && TargetPath != null && IsPathToPreferedBuilding(TargetPath) == false))
            {
                TargetPath = testPath;
                minDistanceToDestination = testPath.Distance;
            }
        }
    }

    private bool IsPathToPreferedBuilding(PathToAttackableElement path)
    {
        return AttackableElementTypeUtils.IsElementOfBuildingType(path.DestinationBuilding, BuildingType.RESEARCH_BUILDING);
    }
}
