/// <summary>
/// The button of one unit in the attack units bar, as its model sees it.
/// </summary>
public interface IHudAttackUnitView
{
    HudAttackUnit ParentUnit { get; set; }

    IUIListObject ScrollItemContainer { get; }

    void OnUnitAddedToList();

    void ShowSelectedIndicator(bool show);
}
