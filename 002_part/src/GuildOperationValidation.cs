/*
 * Returns the Availability that a GuildOracleConditions reports for creating a guild.
 */
using Talvania.Utils;

public class GuildOperationValidation
{
	public GuildOperationValidation () {
	}

	public static Availability CreateGuildAvailability(GuildOracleConditions condition) {
		return condition.Availability;
	}
}
