/// <summary>
/// Shows the game's message pop-ups, in-game or as the device's own alerts. Replacements fill the
/// "{0}", "{1}"... of the title and of the description.
/// </summary>
public interface IUIPopUpDisplayer
{
    void Hide();

    void Show(PopUpData data);

    /// <summary>
    /// parameters fill the description.
    /// </summary>
    void Show(PopUpData data, string[] titleReplacements = null, string[] parameters = null);

    void ShowNative(PopUpData data);

    void ShowNative(PopUpData data, string[] titleReplacements, string[] descriptionReplacements);
}
