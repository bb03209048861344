/// <summary>
/// Morphs the parent building's locked dragon for PolymorphDurationInSeconds, skipping targets that
/// are missing or dead. It takes a sheep instance from the pool and hands it back to the pool with
/// that duration before passing it to the dragon's Morph. Pre-pooling adds one sheep and asks the
/// sheep prefab to pool its own particles.
/// </summary>
public class PolymorphTowerEffect : ArmedBuildingEffect
{
    private PolymorphTowerEffectSettings Settings
    {
        get { return (PolymorphTowerEffectSettings)settings; }
    }

    public float PolymorphDurationInSeconds { private get; set; }

    protected override void ApplyEffect()
    {
        DragonAtEnemyKingdom target = ParentBuilding.TargetSelectorForEffects.CurrentLockedTarget as DragonAtEnemyKingdom;
        //Could not exist if tower destroys a dragon egg when dragon is about to attack it
        if (target != null && !target.IsDead)
        {
            MorphedElement morph = (MorphedElement)TownManager.Instance.ResourcePool.GetInstance(Settings.SheepPrefab);
            TownManager.Instance.ResourcePool.FreeInstance(Settings.SheepPrefab, morph, PolymorphDurationInSeconds);
            target.Morph(morph, PolymorphDurationInSeconds);
        }
    }

    public override void AddPrefabsToResourcePool()
    {
        base.AddPrefabsToResourcePool();

        TownManager.Instance.ResourcePool.AddResource(Settings.SheepPrefab, 1);

        Settings.SheepPrefab.AddPrefabsToResourcePool();
    }
}
