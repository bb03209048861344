// Stand-in for EZ GUI (UI kit): a panel that is brought in and dismissed, ending each transition on the next frame and then firing its completion delegates.
using UnityEngine;

public abstract class UIPanelBase : MonoBehaviour
{
    public delegate void TransitionCompleteDelegate(UIPanelBase panel, EZTransition transition);

    /// <summary>The panel's number within its panel manager.</summary>
    public int index;

    private readonly EZTransition bringInTransition = new EZTransition("Bring In");
    private readonly EZTransition dismissTransition = new EZTransition("Dismiss");

    private EZTransition runningTransition;
    private TransitionCompleteDelegate tempTransitionDelegate;

    /// <summary>Shows the panel; the transition ends on the next frame.</summary>
    public virtual void BringIn()
    {
        gameObject.SetActive(true);
        runningTransition = bringInTransition;
    }

    /// <summary>Starts hiding the panel; on the next frame the transition ends. Its object stays active, and its scripts run on.</summary>
    public virtual void Dismiss()
    {
        if (!gameObject.activeInHierarchy)
        {
            runningTransition = dismissTransition;
            EndTransition();
            return;
        }
        runningTransition = dismissTransition;
    }

    /// <summary>Called once, when the transition now running (or the next one) ends.</summary>
    public void AddTempTransitionDelegate(TransitionCompleteDelegate del)
    {
        tempTransitionDelegate += del;
    }

    protected virtual void Update()
    {
        if (runningTransition != null)
        {
            EndTransition();
        }
    }

    private void EndTransition()
    {
        EZTransition ended = runningTransition;
        runningTransition = null;
        TransitionCompleteDelegate toCall = tempTransitionDelegate;
        tempTransitionDelegate = null;
        if (toCall != null)
        {
            toCall(this, ended);
        }
    }
}
