using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Summary of one guild. When riderType or typeOfGuild is missing, it loads as -1 cast to its enum
/// type.
/// </summary>
[System.Serializable]
public class GuildsInfoDataContainer : IContainer
{
	///holds guidl id
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = "")]
	[UnityEngine.SerializeField]
	protected string guildId;
	
	///holds guild name
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = "")]
	[UnityEngine.SerializeField]
	protected string guildName;
	
	///holds number of members in guild
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = 0)]
	[UnityEngine.SerializeField]
	protected int numberOfMembers;
	
	///holds nimber of honor need to enter guild
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = 0)]
	[UnityEngine.SerializeField]
	protected int amountHonor;
	
	///represent guild type rider species
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = -1)]
	[UnityEngine.SerializeField]
	protected DragonFamily riderType;
	
	///represent dragon or rider guild
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = -1)]
	[UnityEngine.SerializeField]
	protected GuildType typeOfGuild;
	
	#region IContainer implementation
	#region [Accessors]
	public string GuildId { get { return guildId; } }
	public string GuildName { get { return guildName; } }
	public int NumberOfMembers { get { return numberOfMembers; } }
	public int AmountHonor { get { return amountHonor; } }
	public DragonFamily RiderType { get { return riderType; } }
	public GuildType TypeOfGuild { get {return typeOfGuild; } }
	#endregion
	
	public void OnDataPopulated() {}

	#endregion
}
	
/// <summary>
/// Holds the guild list as loaded; the UI reads a converted copy of it through ListOfGuilds.
/// </summary>
[System.Serializable]
public class CollectionGuildsInfoContainer : IContainer
{
	///hold list of data for guild
	[UnityEngine.SerializeField]
	[ DataSourceAttribute(DataSourceType.Mandatory)]
	private List<GuildsInfoDataContainer> listOfGuilds = new List<GuildsInfoDataContainer>();
	
	///transform list data from guilds server into list of data that UI expect
	public List<GuildItemInfoData> ListOfGuilds
	{
		// Each read builds new GuildItemInfoData items, so changes made to them are not kept here.
		// An empty source gives an empty list.
		get
		{
			List<GuildItemInfoData> outData = new List<GuildItemInfoData>();
			foreach (GuildsInfoDataContainer iterator in listOfGuilds)
			{
				GuildItemInfoData addedData;
				addedData = new GuildItemInfoData();
				addedData.amountHonor = iterator.AmountHonor;
				addedData.guildName = iterator.GuildName;
				addedData.id = iterator.GuildId;
				addedData.numberOfMembers = iterator.NumberOfMembers;
				addedData.riderType = iterator.RiderType;
				addedData.type = iterator.TypeOfGuild;
				outData.Add(addedData);
			}
			return outData;
		}
	}

	#region IContainer implementation
	public void OnDataPopulated() {}

	#endregion
}
	
/// <summary>
/// Extends the summary with description, join requirement and members. PlayerMemberType is derived
/// from the members list and the current session's user id.
/// </summary>
[System.Serializable]
public class GuildDetailedInfoContainer : GuildsInfoDataContainer
{
	///holds description for guild
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = "")]
	[UnityEngine.SerializeField]
	protected string description;
	
	///holds number of honor need for join guild
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = 0)]
	[UnityEngine.SerializeField]
	protected int requiredHonor;

	///hold kind of membership that player have in this guild
	[UnityEngine.SerializeField]
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = -1)]
	protected GuildMemberType playerMemberType;

	///holds list of guild members
	[ DataSourceAttribute(DataSourceType.Mandatory)]
	[UnityEngine.SerializeField]
	protected List<GuildMemberDataContainer> members;

	#region IContainer implementation
	#region accesors
	public string Description { get { return description; } }
	public int RequiredHonor { get { return requiredHonor; } }
	/// <summary>
	/// Compares the session's honor with requiredHonor, and equal counts as enough: 100 honor
	/// against a requirement of 100 can join.
	/// </summary>
	public bool CanJoin
	{
		get
		{
			if (DragonSessionInformation.Instance.Honor >= requiredHonor)
				return true;
			else return false;
		}
	}
	//get membership type of the current player in this guild
	public GuildMemberType PlayerMemberType 
	{ 
		get
		{
			// Matches on user id, and the first match wins if an id repeats. A player not in the
			// list gets NoMember.
			IGuildMemberItemDataForUI iGuildData = Members.Find( m => m.MemberID == DragonSessionInformation.Instance.UserId);
			if (iGuildData != null)
				return iGuildData.MemberType;
			return GuildMemberType.NoMember;
		}
	}

	public List<IGuildMemberItemDataForUI> Members
	{
		get
		{
			// Returns a new list on each call, holding the same member objects.
			return members.ConvertAll<IGuildMemberItemDataForUI>( m => m);
		}
	}
	#endregion
	#endregion
}


/// <summary>
/// One guild member row. All fields except Position are loaded through data source attributes.
/// </summary>
[System.Serializable]
public class GuildMemberDataContainer : IContainer, IGuildMemberItemDataForUI
{
	///hold user id
	[UnityEngine.SerializeField]
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = "")]
	protected string userId;

	///holds member name
	[UnityEngine.SerializeField]
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = "")]
	protected string userName;

	///holds xp value that master received the member
	[UnityEngine.SerializeField]
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = 0)]
	protected int xp;

	///holds honor name that master received for sent the member
	[UnityEngine.SerializeField]
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = 0)]
	protected int honor;

	///holds memeber type
	[UnityEngine.SerializeField]
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = -1)]
	protected GuildMemberType type;

	///holds number of stones that member received
	[UnityEngine.SerializeField]
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = 0)]
	protected int gizmosReceived;
	
	///holds number of stones that member sent
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = 0)]
	[UnityEngine.SerializeField]
	protected int gizmosDonated;

	#region IContainer implementation
	#region Accessors
	public string MemberID { get { return userId; } }
	public string Name { get { return userName; } }
	public int XP { get { return xp; } }
	public int Honor { get { return honor; } }
	public GuildMemberType MemberType { get { return type; } }
	public int GizmosReceived { get { return gizmosReceived; } }
	public int GizmosDonated { get { return gizmosDonated; } }
	/// <summary>
	/// Position has no data source attribute and no serialized backing field, so it is never loaded
	/// and is set only in code.
	/// </summary>
	public int Position { get; set; }
	

	#endregion
	public void OnDataPopulated() {}

	#endregion
}
