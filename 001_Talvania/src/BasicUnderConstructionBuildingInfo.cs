/// <summary>
/// Holds the serialized stats of a building under construction: max health (default 300) and size
/// (default 2). Subtype is fixed at 0, while the subtype read at load time is kept in
/// BuildingSubType. OnLoaded stores that subtype, passes this info to the scaffolding manager's
/// SetTimeGateMedia, then runs the base attackable loading. The behaviour properties use as-casts,
/// so they give null for other behaviour types.
/// </summary>
public abstract class BasicUnderConstructionBuildingInfo : BasicAttackableElementInfo
{
    [UnityEngine.SerializeField]
    private int maxHealth = 300;
    [UnityEngine.SerializeField]
    private int size = 2;
    private ScaffoldingAssetsManager scaffolding = new ScaffoldingAssetsManager();

    protected BasicUnderConstructionBuildingInfo()
    {
    }

    public int BuildingSubType { get; private set; }

    public override int Subtype
    {
        get { return 0; }
    }

    public override int MaxHealth
    {
        get { return maxHealth; }
    }

    public override int Size
    {
        get { return size; }
    }

    public PlaceableBuildingUnderConstruction PlaceableBuildingUnderConstruction
    {
        get { return ElementBehaviour as PlaceableBuildingUnderConstruction; }
    }

    public AttackableBuildingUnderConstruction AttackableBuildingUnderConstruction
    {
        get { return ElementBehaviour as AttackableBuildingUnderConstruction; }
    }

    public override void OnLoaded(ElementLoadingData data)
    {
        BuildingSubType = data.SubtypeAsInt;
        scaffolding.SetTimeGateMedia(this);

        OnBasicAttackableElementLoaded(data);
    }
}
