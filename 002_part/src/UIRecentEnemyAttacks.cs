using UnityEngine;

/// <summary>
/// The window listing the raids on the kingdom that the player has not been told about, with the
/// honor the kingdom won or lost defending itself. The subclass fills it in SetUp, which runs at
/// Start, so once, when the window is first shown.
/// </summary>
public abstract class UIRecentEnemyAttacks : UIPopUpBase
{
    [SerializeField] private UILabel totalScoreLabel;

    protected virtual void Start()
    {
        SetUp();
    }

    protected abstract void SetUp();

    protected void SetUpTotalScoreLabel(int points)
    {
        totalScoreLabel.Text = points.ToString();
    }
}
