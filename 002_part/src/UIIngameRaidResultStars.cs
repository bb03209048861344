/*
 * Keeps the in-game star display and the destruction percentage current. It subscribes to
 * building-destroyed events in Start and unsubscribes in OnDestroy.
 */
using UnityEngine;

public class UIIngameRaidResultStars : UIRaidResultStars
{
    [SerializeField] private UILabel percentageLabel;
    private void Start()
    {
        EnemyKingdomManager.Instance.BuildingDestroyDelegate += OnBuildingDestroy;
    }

    private void OnBuildingDestroy()
    {
        // awardedStars comes from the base class, and Setup reruns only when the won-star count
        // differs from it.
        if(awardedStars != EnemyKingdomManager.Instance.GetRaidStartsWon())
        {
            Setup(EnemyKingdomManager.Instance.GetRaidStartsWon());
        }

        percentageLabel.Text = EnemyKingdomManager.Instance.GetRaidDestructionPercentage() + "%";
    }

    void OnDestroy()
    {
        // The manager may already be gone during scene teardown, so the unsubscribe is skipped
        // then.
        if (EnemyKingdomManager.Instance != null)
        {
            EnemyKingdomManager.Instance.BuildingDestroyDelegate -= OnBuildingDestroy;
        }
    }
}
