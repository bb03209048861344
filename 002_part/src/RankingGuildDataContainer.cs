/// <summary>
/// Guild ranking entry filled from backend keys named after its fields and exposed read-only
/// through IRankingGuildData; it does no work after population.
/// </summary>
public class RankingGuildDataContainer : IContainer, IRankingGuildData
{
    [DataSourceAttribute(DataSourceType.Backend, defaultValue = "-1")]
    public string guildId;
    [DataSourceAttribute(DataSourceType.Backend, defaultValue = 0)]
    public int amountHonor;
    /// <summary>
    /// For enum fields the populator passes the default's ToString name, here Invalid, to the live
    /// lookup and then resolves the returned string to a member; int defaults of 0 are handed over
    /// as 0.0.
    /// </summary>
    [DataSourceAttribute(DataSourceType.Backend, defaultValue = DragonFamily.Invalid)]
    public DragonFamily riderType;
    [DataSourceAttribute(DataSourceType.Backend, defaultValue = GuildType.Invalid)]
    public GuildType typeOfGuild;
    [DataSourceAttribute(DataSourceType.Backend, defaultValue = 0)]
    public int numberOfMembers;
    [DataSourceAttribute(DataSourceType.Backend, defaultValue = "")]
    public string guildName;
    [DataSourceAttribute(DataSourceType.Backend, defaultValue = 0)]
    public int position;

    public string Id
    {
        get { return guildId; }
    }

    public string Name
    {
        get { return guildName; }
    }
    
    public int Honor
    {
        get { return amountHonor; }
    }
    
    public int Members
    {
        get { return numberOfMembers; }
    }
    
    public int Position
    {
        get { return position; }
    }
    
    public DragonFamily LeaderFamily
    {
        get { return riderType; }
    }
    
    public GuildType Type
    {
        get { return typeOfGuild; }
    }
    
    
    public void OnDataPopulated()
    {
    }
}
