/*
 * Replayed dragon nest. On load it shows its egg, adds the egg type to the replay's eggs in raid,
 * and listens for the egg being destroyed. When the nest dies it destroys the egg first; if the
 * replay results list a snatched egg from this nest, the egg is then marked stolen.
 */
using System.Collections.Generic;

public class DragonNestForReplay : BuildingBaseForReplay
{
	public override int Subtype
	{
		get
		{
			return (int)BuildingSubtype.DragonNest;
		}
	}

	private EggInstanciator eggInstaciator = new EggInstanciator();

	public override void OnLoaded(ElementLoadingData data)
	{
		base.OnLoaded(data);
		eggInstaciator.OnEggDestroyedDelegate += TryToStealEgg;
		// Loading data must be DragonNestLoadingData, because its egg type is read without a null
		// check.
		DragonNestLoadingData loadingData = data as DragonNestLoadingData;
		eggInstaciator.TryShowEgg(loadingData.EggType, this.transform);

		ReplayKingdomManager.Instance.EggsInRaid.Add(loadingData.EggType);
	}

	protected override void OnDead()
	{
		// The egg goes before the base death handling, so the steal check runs first.
		eggInstaciator.TryDestroyEgg();
		base.OnDead();
	}

	private void TryToStealEgg(DragonType eggType)
	{
		DragonLoadingDataForReplay dragonLoadingDataForReplay = DragonLevelLoader.Instance.DragonDataForReplay;
		if (dragonLoadingDataForReplay != null)
		{
			List<EggData> snatchedEggs = dragonLoadingDataForReplay.resultsData.SnatchedEggs.EggsData;
			// A snatched egg belongs to this nest when its NestID equals this building's element
			// id.
			EggData eggData = snatchedEggs.Find(e => { return e.NestID == BasicInfo.ElementID; });
			if (eggData != null)
			{
				ReplayKingdomManager.Instance.EggsInRaid.Steal(eggType, BasicInfo.ElementID);
			}
		}
	}
}
