/// <summary>
/// Icons and labels of the interface for resources and stats.
/// </summary>
public interface IUIProvider
{
    int GetIconID(int resourceType);

    int GetIconID(StatDescriptor descriptor);

    string GetLabel(StatDescriptor descriptor);
}
