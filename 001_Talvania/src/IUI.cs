/// <summary>
/// A scene's user interface, as the Locator hands it out.
/// </summary>
public interface IUI
{
}
