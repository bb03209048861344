/// <summary>
/// Hands out the tabs of a tabs view, one by one.
/// </summary>
public interface IUITabsFactory
{
    int AvailableTabsCount { get; }

    IUITab CreateTab();
}
