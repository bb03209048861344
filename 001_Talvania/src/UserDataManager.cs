/*
 * ReplayUserDataManager holds a replay opponent's name, guild, xp and brightsteel-steal flag. It
 * is filled from a DragonReplayDataDescriptor, or left at field defaults by the parameterless
 * constructor. It writes these values out through ToHashTable under fixed keys. UserDataManager is
 * a separate abstract base that only carries an ID, a name and an XP value.
 */
using System.Collections;

[System.Serializable]
public abstract class ReplayUserDataManager : IContainer, IContainerToHashtable
{
	/// <summary>
	/// These keys name the entries ToHashTable writes; changing them changes what readers of that
	/// Hashtable must look up.
	/// </summary>
	private const string NAME = "name";
    private const string GUILD_NAME = "guildName";
    private const string XP = "xp";
	private const string CAN_STEAL_BRIGHTSTEEL = "canStealBrightsteel";
	
    /// <summary>
    /// Each field's DataSource attribute marks a backend source and gives the default that
    /// Helpers.GetDataSourceDefaultValue returns for it.
    /// </summary>
    [DataSource(DataSourceType.Backend, defaultValue = "")]
    [UnityEngine.SerializeField]
    protected string name;
	
    [DataSource(DataSourceType.Backend, defaultValue = "")]
    [UnityEngine.SerializeField]
    protected string guildName;
	
    [UnityEngine.SerializeField]
    [DataSource(DataSourceType.Backend, defaultValue = 0)]
	protected int xp = 0;

    [DataSource(DataSourceType.Backend, defaultValue = false)]
    [UnityEngine.SerializeField]
	protected bool canStealBrightsteel = false;
	
    /// <summary>
    /// Copies the descriptor's names, xp and steal flag.
    /// </summary>
    public ReplayUserDataManager(DragonReplayDataDescriptor data)
    {
        this.name = data.userName;
        this.guildName = data.guildName;
        this.xp = data.xp;
        this.canStealBrightsteel = data.canStealBrightsteel;
    }
    
    public ReplayUserDataManager() {}

    public string Name { get { return name; }}
	public string GuildName { get { return guildName; }}
	public int Xp { get { return xp; }}
	public bool CanStealBrightsteel { get { return canStealBrightsteel; }}
	
    /// <summary>
    /// Virtual, so subclasses can add entries. xp and canStealBrightsteel go in boxed as int and
    /// bool.
    /// </summary>
    public virtual Hashtable ToHashTable()
    {
        return new Hashtable() { { NAME, name }, { GUILD_NAME, guildName }, { XP, xp }, { CAN_STEAL_BRIGHTSTEEL, canStealBrightsteel } };
    }

    public void OnDataPopulated() { }
}

/// <summary>
/// Base for FriendUserDataManager and EnemyUserDataManager; the setters are protected, so only
/// subclasses assign the ID, name and XP.
/// </summary>
public abstract class UserDataManager
{
	protected UserDataManager() { }

    public string UserID {get; protected set;}
    public string UserName {get; protected set;}
    public int XP {get; protected set;}
}
