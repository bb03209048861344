using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The results of a raid, shown when it is over: the stars won, the honor, and the resources and
/// eggs stolen. Its button takes the player back to the own kingdom.
/// </summary>
public class UIRaidResultsScreen : MonoBehaviour
{
    [SerializeField]
    private UIRaidResultStars stars;
    [SerializeField]
    private UILabel honorLabel;
    [SerializeField]
    private UILabel[] stolenResourceLabels = new UILabel[0];
    [SerializeField]
    private UILabel stolenEggsLabel;
    [SerializeField]
    private UIButtonBase backToKingdomButton;

    private RaidResults results;

    private void Awake()
    {
        if (backToKingdomButton != null)
        {
            backToKingdomButton.Pressed += OnBackToKingdomPressed;
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The results are read once, the first time the screen shows, since reading them reports the
    /// stolen eggs.
    /// </summary>
    public void Show()
    {
        if (results == null)
        {
            results = new RaidResults();
        }
        gameObject.SetActive(true);
        Refresh();
    }

    private void Refresh()
    {
        if (stars != null)
        {
            stars.Setup(results.AwardedStars);
        }
        if (honorLabel != null)
        {
            honorLabel.Text = results.HonorGained.ToString();
        }
        List<ResourceAmount> stolenResources = results.StolenAvailableResources;
        for (int i = 0; i < stolenResourceLabels.Length && i < stolenResources.Count; i++)
        {
            if (stolenResourceLabels[i] != null)
            {
                stolenResourceLabels[i].Text = stolenResources[i].amount.ToString();
            }
        }
        if (stolenEggsLabel != null)
        {
            stolenEggsLabel.Text = results.StolenEggs.Count.ToString();
        }
    }

    private void OnBackToKingdomPressed(IPressable button)
    {
        EnemyKingdomManager.Instance.LoadMyTownAfterRaid();
    }
}
