// Stand-in for EZ GUI (UI kit): a plain panel, brought in and dismissed as a whole.

public class UIPanel : UIPanelBase
{
}
