// Stand-in for EZ GUI (UI kit): a panel with two states (brought in and dismissed) that the user toggles.

public class UIBistateInteractivePanel : UIPanelBase
{
}
