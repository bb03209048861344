using System.Collections.Generic;

/// <summary>
/// The buildings that house the player's troops. The space the troops take is counted from the
/// troops the town has; each new troop goes to stand by the container with most room.
/// </summary>
public class TroopContainersManager
{
    private List<PlaceableTroopsContainer> containers = new List<PlaceableTroopsContainer>();
    private Dictionary<PlaceableTroopsContainer, int> occupiedByContainer = new Dictionary<PlaceableTroopsContainer, int>();

    public void AddContainer(PlaceableTroopsContainer container)
    {
        if (!containers.Contains(container))
        {
            containers.Add(container);
            occupiedByContainer.Add(container, 0);
        }
    }

    /// <summary>
    /// The space that the town's troops take, each as much as its data says.
    /// </summary>
    public int GetOccuppiedCapacity()
    {
        int occupied = 0;
        foreach (TroopInstancesDescription troop in MyTownManager.Instance.TroopInstanceDescriptions.NonZeroAmountTroops)
        {
            occupied += troop.amount * MyTownManager.Instance.TroopDatasForTransactions.GetData(troop.subtype).SpaceInTroopContainer;
        }
        return occupied;
    }

    public int GetContainmentCapacity()
    {
        int capacity = 0;
        foreach (PlaceableTroopsContainer container in containers)
        {
            capacity += GetCapacity(container);
        }
        return capacity;
    }

    /// <summary>
    /// A troop that no container has room for stays where it was made.
    /// </summary>
    public void AddTroopToContainer(TroopAtTownBase troop)
    {
        if (troop == null)
        {
            return;
        }
        int space = MyTownManager.Instance.TroopDatasForTransactions.GetData(troop.Subtype).SpaceInTroopContainer;
        PlaceableTroopsContainer chosen = null;
        int chosenFreeSpace = 0;
        foreach (PlaceableTroopsContainer container in containers)
        {
            int freeSpace = GetCapacity(container) - occupiedByContainer[container];
            if (freeSpace >= space && (chosen == null || freeSpace > chosenFreeSpace))
            {
                chosen = container;
                chosenFreeSpace = freeSpace;
            }
        }
        if (chosen != null)
        {
            occupiedByContainer[chosen] += space;
            troop.GoToContainer(chosen);
        }
    }

    private static int GetCapacity(PlaceableTroopsContainer container)
    {
        TroopContainerLevelData levelData = container.BasicBuildingInfo.LevelData as TroopContainerLevelData;
        return levelData != null ? levelData.troopsCapacity : 0;
    }
}
