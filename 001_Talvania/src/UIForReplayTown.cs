/// <summary>
/// Interface of a town whose raid is replayed.
/// </summary>
public abstract class UIForReplayTown : UIForTownBase, IUIForReplayTown
{
    /// <summary>
    /// Makes the HUDs of the town's elements.
    /// </summary>
    protected abstract UI3DWidgetFactoryAtReplayTown WidgetFactory { get; }

    public HudSceneElement CreateHud(SceneElementForReplay element)
    {
        return WidgetFactory.CreateHud(element);
    }
}
