using UnityEngine;

/// <summary>
/// The troops window of a summoning portal or boot camp, with the portal's training queue. Its
/// object is created by the TroopsManager; it becomes the Instance and hides until a building
/// shows it.
/// </summary>
public class UITroopsMessage : MonoBehaviour
{
    [SerializeField]
    private SummonQueueTrainingSection queueSection;

    public static UITroopsMessage Instance { get; private set; }

    public bool IsVisible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    private void Awake()
    {
        Instance = this;
        Hide();
    }

    public void Hide()
    {
        IsVisible = false;
    }

    /// <summary>
    /// Shows the portal's queue as it is now.
    /// </summary>
    public void RefeshQueue()
    {
        queueSection.Refresh();
    }
}
