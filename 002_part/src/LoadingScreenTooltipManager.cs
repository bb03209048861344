/*
 * Gates loading-screen tooltip changes. A caller can mark the next change to be skipped;
 * ProcessChangeTooltip then sets CanChangeTooltip false once and clears the mark. For example,
 * Ignore then Process gives false, and a second Process gives true. The last tooltip index is only
 * stored and read back.
 */
using UnityEngine;
public class LoadingScreenTooltipManager : MonoBehaviour
{
    public int LastIndexTooltipChanged
    {
        get
        {
            return lastIndexTooltipChanged;
        }
    }

    public bool CanChangeTooltip { get; private set; }

    private int lastIndexTooltipChanged = 0;

    private bool mustIgnoreNextChange = false;


    public void OnChangedTooltip(int lastIndexTooltipChanged)
    {
        this.lastIndexTooltipChanged = lastIndexTooltipChanged;
    }

    public void ProcessChangeTooltip()
    {
        if (mustIgnoreNextChange)
        {
            mustIgnoreNextChange = false;
            CanChangeTooltip = false;
        }
        else
        {
            CanChangeTooltip = true;
        }
    }

    public void IgnoreNextTooltipChange()
    {
        mustIgnoreNextChange = true;
    }

}
