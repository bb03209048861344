/*
 * Replayed resource building. On load it builds a resource container from the stored resources,
 * spawns stolen-resource particles for each resource type, and adds the remaining amounts to the
 * raid totals. Damage and death both take stolen amounts from the raid totals using the current
 * health ratio, and damage also plays the particles. OnLoaded must run before any damage or death,
 * because the resources are set there.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceBuildingForReplay : BuildingBaseForReplay
{
    [SerializeField]
    private StolenResourceParticlePlayer stolenParticlePlayer;

	[SerializeField]
	private BuildingSubtype subtype;

	private ResourceBuildingResources resources;

	public override int Subtype
	{
		get
		{
			return (int)subtype;
		}
	}

	public override void OnLoaded(ElementLoadingData data)
	{
		base.OnLoaded(data);
		SetResources(data as BuildingLoadingData);
	}

	private void SetResources(BuildingLoadingData data)
	{
        ResourceContainerForEnemyTownBuilding resourceContainerForEnemyTownBuilding = new ResourceContainerForEnemyTownBuilding(BasicInfo as BasicBuildingInfo);
        // Loading data must be ResourceBuildingLoadingData; its stored resources seed the
        // container.
        resourceContainerForEnemyTownBuilding.OnParentLoaded((data as ResourceBuildingLoadingData).StoredResources, BasicInfo.NormalModel.transform);

		resources = new ResourceBuildingResources(resourceContainerForEnemyTownBuilding);

		InstanciateParticles(resources.ResourceTypes);

		ResourceAmountContainer amounts = resources.RemainingResources.GetAmounts();
		ReplayKingdomManager.Instance.RaidResources.Add(amounts);
	}

	private void InstanciateParticles(List<int> resourceTypes)
	{
		stolenParticlePlayer.InstantiateParticles(ReplayKingdomManager.Instance.StealResourceEffects, resourceTypes, this.transform);
	}

	protected override void OnDamageTaken()
	{
		base.OnDamageTaken();
		// The steal amount is taken from the current health ratio, after the base damage handling.
		StealResources();
        stolenParticlePlayer.Play();
	}

	protected override void OnDead()
	{
		// Resources are taken before the base death handling.
		StealResources();
		base.OnDead();
	}

	private void StealResources()
	{
		ResourceAmountContainer resourcesToSteal = resources.GetReourcesToSteal(HealthRatio);
		ReplayKingdomManager.Instance.RaidResources.Steal(resourcesToSteal);
	}
}
