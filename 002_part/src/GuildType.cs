/// <summary>
/// A guild's privacy. The number is the index of the option in the guild oracle's choice group.
/// </summary>
public enum GuildType
{
	Invalid = -1,
	Public = 0,
	Private = 1
}
