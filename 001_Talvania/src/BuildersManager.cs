using System.Collections.Generic;

/// <summary>
/// The builders of the player's town. Each construction, upgrade or hunt takes a free builder
/// until it ends; with every builder busy no other can start.
/// </summary>
public class BuildersManager
{
    private List<PlaceableBuilderBuilding> builders = new List<PlaceableBuilderBuilding>();

    public int NumberOfBuilders
    {
        get { return builders.Count; }
    }

    public int NumberOfBusyBuilders
    {
        get { return builders.FindAll(builder => !builder.IsAvailable).Count; }
    }

    public void AddBuilder(PlaceableBuilderBuilding builder)
    {
        if (!builders.Contains(builder))
        {
            builders.Add(builder);
        }
    }

    /// <summary>
    /// False when no builder is free; an element that already has one keeps it.
    /// </summary>
    public bool Employ(PlaceableElement element, bool isLoadingTown)
    {
        if (builders.Exists(builder => builder.IsWorkingOn(element)))
        {
            return true;
        }
        PlaceableBuilderBuilding freeBuilder = builders.Find(builder => builder.IsAvailable);
        if (freeBuilder == null)
        {
            return false;
        }
        freeBuilder.Employ(element, isLoadingTown);
        return true;
    }

    public void Release(PlaceableElement element)
    {
        PlaceableBuilderBuilding builder = builders.Find(b => b.IsWorkingOn(element));
        if (builder != null)
        {
            builder.Release();
        }
    }

    public void OnRelocationStarted(PlaceableElement element)
    {
        foreach (PlaceableBuilderBuilding builder in builders)
        {
            builder.OnRelocationStarted(element);
        }
    }

    public void OnRelocationEnded(PlaceableElement element)
    {
        foreach (PlaceableBuilderBuilding builder in builders)
        {
            builder.OnRelocationEnded(element);
        }
    }
}
