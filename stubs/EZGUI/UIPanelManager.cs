// Stand-in for EZ GUI (UI kit): a panel manager that shows one of its child panels at a time.
using UnityEngine;

public class UIPanelManager : MonoBehaviour
{
    /// <summary>The panel that is current once the manager starts.</summary>
    public UIPanelBase initialPanel;

    private UIPanelBase currentPanel;

    public UIPanelBase CurrentPanel
    {
        get { return currentPanel; }
    }

    protected virtual void Start()
    {
        if (initialPanel != null)
        {
            currentPanel = initialPanel;
        }
    }

    /// <summary>Dismisses the panel shown now and brings in the child panel with that index.</summary>
    public void BringIn(int panelIndex)
    {
        foreach (UIPanelBase panel in GetComponentsInChildren<UIPanelBase>(true))
        {
            if (panel.index == panelIndex)
            {
                BringIn(panel);
                return;
            }
        }
        Debug.LogWarning("UIPanelManager " + name + ": no panel with index " + panelIndex);
    }

    /// <summary>Hides the panel shown now and shows the given one at once, without transitions.</summary>
    public void BringInImmediate(UIPanelBase panel)
    {
        if (currentPanel != null && currentPanel != panel)
        {
            currentPanel.gameObject.SetActive(false);
        }
        currentPanel = panel;
        panel.gameObject.SetActive(true);
    }

    private void BringIn(UIPanelBase panel)
    {
        if (currentPanel != null && currentPanel != panel)
        {
            currentPanel.Dismiss();
        }
        currentPanel = panel;
        panel.BringIn();
    }
}
