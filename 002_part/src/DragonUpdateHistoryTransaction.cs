/*
 * Raid-history update transaction that passes a list of resource amounts unchanged to its base
 * constructor; type code 50.
 */
using System.Collections.Generic;

public class DragonUpdateHistoryTransaction : UpdateRaidHistoryTransaction
{
    public DragonUpdateHistoryTransaction(List<ResourceAmount> resourceAmount)
        : base(resourceAmount)
    {
    }

    public override int Type
    {
        get
        {
            return 50;
        }
    }
}
