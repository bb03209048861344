/*
 * Decides whether a guild can be created and reports exactly one outcome: the first failing check
 * in the order cost, name, description, or AllowedToContinue when all three pass.
 */
using System.Collections.Generic;
using Talvania.Utils;

public class GuildOracleConditions : OperationConditions
{
    public string textName;
    public string textDescription;
    public int playerResourceAmount;
    public int costCreateAmount;

	public GuildOracleConditions(): base () {
	}

    public override List<Availability> FailedAvailabilityCases {
        get {
            List<Availability> result = new List<Availability>();

            // Success still adds AllowedToContinue, so this list is never empty, unlike the other
            // conditions types here.
            if (playerResourceAmount < costCreateAmount) {
                result.Add (Availability.NotEnoughResources);
            }
            else if (GuildNameValidator.Validate (textName) != StringValidatorStatus.Valid) {
                result.Add (Availability.InvalidMessage);
            }
            else if (MessageValidator.Validate (textDescription) != StringValidatorStatus.Valid) {
                result.Add (Availability.InvalidMessage);
            }
            else {
                result.Add(Availability.AllowedToContinue);
            }

            return result;
        }
    }
}
