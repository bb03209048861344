using UnityEngine;

/// <summary>
/// The little counter over a button: how many things wait for the player. It shows only while
/// there is something to count.
/// </summary>
public class UIBadgeManager : MonoBehaviour
{
    [SerializeField]
    private UILabel countLabel;

    public bool IsVisible
    {
        get { return gameObject.activeSelf; }
    }

    public void Show(int count)
    {
        countLabel.Text = count.ToString();
        gameObject.SetActive(count > 0);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows a text in place of a count.
    /// </summary>
    public void SetLabel(string text)
    {
        countLabel.Text = text;
    }
}
