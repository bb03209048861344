using UnityEngine;

/// <summary>
/// A bar that follows a time gate: filled as far as the gate has gone, with the time it has left
/// beside it. It follows the gate every frame once set up.
/// </summary>
public class UITimeProgressBar : MonoBehaviour
{
    [SerializeField]
    private UIProgressBar bar;

    [SerializeField]
    private UILabel remainingTimeLabel;

    private TimeGate timeGate;

    public bool IsVisible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    public void SetUp(TimeGate timeGate)
    {
        this.timeGate = timeGate;
        Refresh();
    }

    private void Update()
    {
        if (timeGate != null)
        {
            Refresh();
        }
    }

    private void Refresh()
    {
        bar.Value = timeGate.Duration > 0 ? timeGate.ElapsedTimeInSeconds / timeGate.Duration : 1;
        remainingTimeLabel.Text = UITools.SecondsToLocalizedStringForTimeProgress(Mathf.CeilToInt(timeGate.RemainingTimeInSeconds), true);
    }
}
