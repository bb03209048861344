using UnityEngine;

/// <summary>
/// A building that stores resources. Each hit robs it of the share its lost health stands for;
/// the loot goes to the raid's totals and is reported to the server.
/// </summary>
public abstract class AttackableResourceBuilding : AttackableBuildingBase
{
    [SerializeField]
    private StolenResourceParticlePlayer stolenParticlePlayer = new StolenResourceParticlePlayer();

    private ResourceBuildingResources resources;

    public abstract ResourceAmountList GetStoredResourceAmountList(BuildingLoadingData data);

    public override void OnLoaded(ElementLoadingData data)
    {
        base.OnLoaded(data);
        SetResources(data as BuildingLoadingData);
    }

    /// <summary>
    /// The whole stored amounts join the raid's available resources at load.
    /// </summary>
    private void SetResources(BuildingLoadingData data)
    {
        ResourceContainerForEnemyTownBuilding container = new ResourceContainerForEnemyTownBuilding(BasicBuildingInfo);
        container.OnParentLoaded(GetStoredResourceAmountList(data), BasicInfo.NormalModel.transform);
        resources = new ResourceBuildingResources(container);

        stolenParticlePlayer.InstantiateParticles(EnemyTownManager.Instance.StealResourceEffects, resources.ResourceTypes, transform);
        EnemyTownManager.Instance.RaidResources.Add(resources.RemainingResources.GetAmounts());
    }

    protected override void OnDamageTaken(int damage)
    {
        base.OnDamageTaken(damage);
        StealResources();
        stolenParticlePlayer.Play();
    }

    protected override void OnDead()
    {
        // Whatever is left goes with the building.
        StealResources();
        base.OnDead();
    }

    private void StealResources()
    {
        ResourceAmountContainer resourcesToSteal = resources.GetReourcesToSteal(HealthRatio);
        EnemyTownManager.Instance.RaidResources.Steal(resourcesToSteal);
        Locator.TransactionForEnemyKingdom.ReportDamagedBuilding(ID, HealthRatio, resourcesToSteal);
    }
}
