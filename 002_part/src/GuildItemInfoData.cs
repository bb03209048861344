/// <summary>
/// A guild as a row of the guild lists: the summary the UI shows.
/// </summary>
public class GuildItemInfoData
{
    public string id;
    public string guildName;
    public int numberOfMembers;
    public int amountHonor;
    public DragonFamily riderType;
    public GuildType type;
}
