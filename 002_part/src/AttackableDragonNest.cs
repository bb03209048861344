/*
 * Runs a raid nest that holds one dragon egg. Loading subscribes the steal roll to the egg
 * instantiator's destroyed callback, shows the egg and records its type in the raid's egg list.
 * Death destroys the egg before the base death handling runs. When the egg is reported destroyed,
 * a random roll against the level's steal probability decides whether the egg is stolen, and an
 * alert tells the player which outcome happened.
 */
using UnityEngine;

public class AttackableDragonNest : AttackableBuildingBase
{
    private const string EGG_SNATCHED_KEY = "EGG_SNATCHED";
    private const string EGG_PROTECTED_KEY = "EGG_PROTECTED";

    [SerializeField]
    private BuildingSubtype subType;
    
    [SerializeField]
    private int minStealEggProbability;

	public int level = 1;

	[SerializeField]
    private int maxStealEggProbability = 100;

    private EggInstanciator eggInstaciator = new EggInstanciator();

	public override int Subtype { get { return (int)subType; } }

	public override void OnLoaded(ElementLoadingData data)
    {
		base.OnLoaded(data);
        eggInstaciator.OnEggDestroyedDelegate += TryToStealEgg;
        DragonNestLoadingData nestData = data as DragonNestLoadingData;
        eggInstaciator.TryShowEgg(nestData.EggType, transform);
        EnemyKingdomManager.Instance.EggsInRaid.Add(nestData.EggType);
	}

    protected override void OnDead()
    {
        eggInstaciator.TryDestroyEgg();
        base.OnDead();
    }

    private void TryToStealEgg ( DragonType eggType ) 
    {		
        int probaciblemini = minStealEggProbability;
        int probaciblemaxi = maxStealEggProbability;
        // Integer Random.Range excludes its maximum. With 0 and 100 the roll is 0 to 99, so a
        // level probability of 30 steals on 31 of those 100 values.
        int nuage = Random.Range(probaciblemini, probaciblemaxi);

        DragonNestLevelData levelNestData = BasicBuildingInfo.LevelData as DragonNestLevelData;
        int egg_probability = levelNestData.EggStealProbability0to100;
        bool shouldStealEgg = nuage <= egg_probability;
        if (shouldStealEgg)
        {
            EnemyKingdomManager.Instance.EggsInRaid.Steal(eggType, BasicInfo.ElementID);
        }
        ShowUIMessages(shouldStealEgg);
    }

    private void ShowUIMessages(bool shouldStealEgg)
    {
        if (shouldStealEgg)
            Locator.UIForEnemyTown.AlertMessageManager.Show(UITools.GetLocalizedCopy(EGG_SNATCHED_KEY));
        else
            Locator.UIForEnemyTown.AlertMessageManager.Show(UITools.GetLocalizedCopy(EGG_PROTECTED_KEY));
    }
}
