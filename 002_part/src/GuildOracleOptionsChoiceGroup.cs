/// <summary>
/// Casts the choice group's selected index to and from GuildType, so the enum values must follow
/// the order of the elements.
/// </summary>
public class GuildOracleOptionsChoiceGroup : UIChoiceGroup {

    public GuildType SelectedOption {
        get {
            return (GuildType) SelectedElementIndex;
        }
        set {
            SelectedElement = selectionElements[(int) value];
        }
    }
}
