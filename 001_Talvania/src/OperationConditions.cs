using System.Collections.Generic;

/// <summary>
/// The facts an operation is checked against. Subclasses list the checks that fail; the
/// operation is available when none fails, else its availability is the first failed case.
/// </summary>
public abstract class OperationConditions
{
    protected OperationConditions()
    {
    }

    public abstract List<Availability> FailedAvailabilityCases { get; }

    public Availability Availability
    {
        get
        {
            List<Availability> failedCases = FailedAvailabilityCases;
            return failedCases.Count > 0 ? failedCases[0] : Availability.OK;
        }
    }
}
