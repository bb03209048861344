using UnityEngine;

/// <summary>
/// Tells the player that the kingdom is being raided and how long until the game can go on.
/// </summary>
public class UIMessageUnderAttack : MonoBehaviour
{
    [SerializeField]
    private UILabel timeLabel;

    public bool IsVisible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    /// <summary>
    /// Shows the seconds left as a time, such as "2 minutes 5 seconds".
    /// </summary>
    public void SetTime(int secondsLeft)
    {
        timeLabel.Text = UITools.SecondsToLocalizedStringForTimeProgress(Mathf.Max(secondsLeft, 0), false);
    }
}
