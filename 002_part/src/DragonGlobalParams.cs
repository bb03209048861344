using System.Collections.Generic;

/// <summary>
/// The dragon game's global values: the player's rider family, inbox and guild, the game data of
/// obstacles, decorations, gizmos and the store, and the server's resource ranges.
/// </summary>
public class DragonGlobalParams : GlobalParams
{
	public List<int> dragonEssencesRequiredForType = new List<int>();

	/// <summary>
	/// Null when the singleton is not a DragonGlobalParams, because the cast uses as.
	/// </summary>
	public static new DragonGlobalParams Instance
	{
		get { return GlobalParams.Instance as DragonGlobalParams; }
	}

	public DragonFamily RiderFamily { get; set; }

	public InboxContainer InboxMessages { get; set; }

	public GuildMemberInformation CurrentGuildMemberInfo { get; set; }

	public bool IsInAGuild
	{
		get { return CurrentGuildMemberInfo != null && !string.IsNullOrEmpty(CurrentGuildMemberInfo.GuildId); }
	}

	public ObstaclesDataCollection ObstaclesData { get; set; }

	public DecorationDataCollection DecorationData { get; set; }

	public GizmosDataCollectionContainer GizmosData { get; set; }

	/// <summary>
	/// The gizmos the player was given and has not used, as the gizmos service last read them.
	/// </summary>
	public List<IGizmoData> UserGizmosData { get; set; }

	public StoreData StoreData { get; set; }

	public DragonResourceAmount ResourceForSwitchRider { get; set; }

	public List<int> BrightsteelResourceRanges { get; set; }

	public List<int> IronResourceRanges { get; set; }

	public List<int> LumberResourceRanges { get; set; }

	public List<int> AmberResourceRanges { get; set; }

	protected override void Awake()
	{
		base.Awake();
		RiderFamily = DragonFamily.Invalid;
		GameInfo = new DragonGameInfo();
	}
}
