/*
 * Gathers breeding inputs and lists every failed check as an Availability value; an empty list
 * means breeding is allowed, and several reasons can appear together.
 */
using System.Collections.Generic;

public class BreedingConditions : OperationConditions
{
    public int numberOfAvailableNests;

    public int playerResourceAmount;

    public string dragon1Id = string.Empty;

    public string dragon2Id = string.Empty;

    public bool dragon1IsInCooldown = true;

    public bool dragon2IsInCooldown = true;

    /// <summary>
    /// Defaults make a fresh instance fail all four checks: equal empty ids, zero nests, both
    /// dragons cooling down, and any amount below int.MaxValue.
    /// </summary>
    public int costResourceAmount = int.MaxValue;

    public override List<Availability> FailedAvailabilityCases
    {
        get
        {
            List<Availability> list = new List<Availability>();
            if (dragon1Id == dragon2Id)
            {
                list.Add(Availability.SelectTwoDifferentDragons);
            }

            if (numberOfAvailableNests == 0)
            {
                list.Add(Availability.FreeDragonNest);
            }

            if (dragon1IsInCooldown || dragon2IsInCooldown)
            {
                list.Add(Availability.DragonsInCoolDown);
            }

            if (playerResourceAmount < costResourceAmount)
            {
                list.Add(Availability.EnoughEssences);
            }

            return list;
        }
    }
}
