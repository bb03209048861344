/// <summary>
/// What a tab shows while it is selected.
/// </summary>
public interface IUITabContent
{
    bool IsVisible { get; set; }
}
