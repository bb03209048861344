/*
 * Holds a player's guild membership as a member type and a guild id. Both are public fields that a
 * data source may fill, and they default to NoMember and an empty string.
 */
using System;

public class GuildMemberInformation : IContainer,IGuildMemberInfo {

	[DataSourceAttribute(DataSourceType.Optional, optional=true, defaultValue = GuildMemberType.NoMember)]
	public	 GuildMemberType		type;

	[DataSourceAttribute(DataSourceType.Optional, optional=true, defaultValue = "")]
	public	 string		guildId = string.Empty;

	public GuildMemberInformation() {
		this.type = GuildMemberType.NoMember;
		this.guildId = string.Empty;
	}


	public GuildMemberType Type {
		get {
			return type;
		}
		set {
			type = value;
		}
	}

	public string GuildId {
		get {
			return guildId;
		}
		set {
			guildId = value;
		}
	}

	/// <summary>
	/// Does nothing after the fields are populated.
	/// </summary>
	public void OnDataPopulated()
	{
	}
}
