/// <summary>
/// Wraps one dragon's general data, level and types, and works out the stats to show for its
/// current state and for the state after its next upgrade. The transaction data for the current
/// type is fetched once in the constructor. "Following" means the next level of the same type, or
/// level 1 of the next type once the current type's last level is reached. Hit points come from the
/// transaction data, while fire breath and general per-level data come from the dragon's own data,
/// keyed by base type, type and level.
/// </summary>
public class UIDragonData
{
    private DragonDataForTransactions currentTypeTransactionData;

    public UIDragonData(DragonGeneralData dragon, int level, DragonType currentType, DragonType baseType,
        DragonFamily family)
    {
        Data = dragon;
        Level = level;
        Family = family;
        CurrentType = currentType;
        BaseType = baseType;
        currentTypeTransactionData = MyKingdomManagerBase.Instance.DragonDatasForTransactions.GetData(Data.Subtype, currentType, baseType);
    }

    public DragonGeneralData Data { get; private set; }
    public DragonFamily Family { get; private set; }
    public int Level { get; private set; }
    public DragonType CurrentType { get; private set; }
    public DragonType BaseType { get; private set; }

    private bool NextLevelExists { get { return Level < currentTypeTransactionData.LevelCount; } }
    /// <summary>
    /// Clamped to LevelCount at the last level, so it never points past the level table.
    /// </summary>
    private int NextLevel { get { return NextLevelExists ? Level + 1 : currentTypeTransactionData.LevelCount; } }
    /// <summary>
    /// With LevelCount 10: at level 4 this gives 5; at level 10 with a next type it gives 1; at
    /// level 10 with no next type it stays 10.
    /// </summary>
    private int FollowingLevel { get { return (NextLevelExists || NextType == DragonType.Invalid) ? NextLevel : 1; } }

    private DragonType NextType { get { return DragonTypeUtils.GetNextType(CurrentType); } }
    /// <summary>
    /// Switches to NextType only when the current type has no level left and a next type exists.
    /// Otherwise the following state keeps the current type.
    /// </summary>
    private DragonType FollowingType { get { return (NextLevelExists || NextType == DragonType.Invalid) ? CurrentType : NextType; } }

    /// <summary>
    /// Looked up again on every read; null when there is no next type.
    /// </summary>
    private DragonDataForTransactions NextTypeTransactionData { get { return NextType != DragonType.Invalid ? MyKingdomManagerBase.Instance.DragonDatasForTransactions.GetData(Data.Subtype, NextType, BaseType) : null; } }
    /// <summary>
    /// Falls back to the current type's data when a level remains or no next-type data is
    /// available, which matches FollowingType's choice whenever the next type exists.
    /// </summary>
    private DragonDataForTransactions FollowingTypeTransactionData { get { return (NextLevelExists || NextTypeTransactionData == null) ? currentTypeTransactionData : NextTypeTransactionData; } }
        
    private int GetHitPoints(DragonDataForTransactions typeData, int level)
    {
        return typeData.GetDataForLevel(level).MaxHitPoints;
    }

    public int CurrentLevelHitpoints { get { return GetHitPoints(currentTypeTransactionData, Level); } }
    public int FollowingLevelHitpoints { get { return GetHitPoints(FollowingTypeTransactionData, FollowingLevel); } }
    /// <summary>
    /// Reads the hit points at the current type's last level.
    /// </summary>
    public int CurrentTypeMaxLevelHitpoints { get { return GetHitPoints(currentTypeTransactionData, currentTypeTransactionData.LevelCount); } }
    public int FollowingTypeMaxLevelHitpoints { get { return GetHitPoints(FollowingTypeTransactionData, FollowingTypeTransactionData.LevelCount); } }

    private int GetFireBreath(DragonType type, int level)
    {
        return Data.FireBreathSettings.GetDamage(BaseType, type, level);
    }

    public int FireBreathDamageOfCurrentLevel { get { return GetFireBreath(CurrentType, Level); } }
    public int FireBreathDamageOfFollowingLevel { get { return GetFireBreath(FollowingType, FollowingLevel); } }
    /// <summary>
    /// Reads the fire breath damage at the current type's last level, whatever the dragon's own
    /// level.
    /// </summary>
    public int FireBreathDamageOfMaxLevel { get { return GetFireBreath(CurrentType, currentTypeTransactionData.LevelCount); } }
    public int FireBreathDamageOfFollowingTypeMaxLevel { get { return GetFireBreath(FollowingType, FollowingTypeTransactionData.LevelCount); } }

    private DragonGeneralDataByLevel GetData(DragonType type, int level)
    {
        return Data.GetDataForLevel(BaseType, type, level);
    }

    public DragonGeneralDataByLevel GeneralCurrentLevelData { get { return GetData(CurrentType, Level); } }
    public DragonGeneralDataByLevel GeneralFollowingLevelData { get { return GetData(FollowingType, FollowingLevel); } }
    public DragonGeneralDataByLevel GeneralMaxLevelData { get { return GetData(CurrentType, currentTypeTransactionData.LevelCount); } }
    public DragonGeneralDataByLevel GeneralMaxFollowingLevelData { get { return GetData(FollowingType, FollowingTypeTransactionData.LevelCount); } }
}
