/*
 * Tutorial pre-load step that loads tutorial data when a tutorial data manager exists, gives the
 * raid a fresh campaign loading record, then reports done.
 */
using UnityEngine;

public class EnemyKingdomTutorialPreLoadOperations : TutorialPreLoadOperation
{
    public EnemyKingdomTutorialPreLoadOperations() : base() { }

    protected override void SetKingdomLoadingData()
    {
        if (Locator.TutorialDataManager != null)
        {
            Locator.TutorialDataManager.LoadData();
        }

        LevelLoader.DataForRaid.townLoadingData = new CampaignLoadingData();
        Done();
    }
}
