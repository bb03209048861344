/// <summary>
/// A heater gizmo (standard or miniature) used over a nest with an egg: the egg hatches faster for
/// the gizmo's duration, and the server learns which gift was used.
/// </summary>
public class EggHeater : GizmoOverBuilding
{
    private const string NEST_WITHOUT_EGG_ALERT = "NEST_WITHOUT_EGG_ALERT";

    public EggHeater(GizmoData data, string messageId) : base(data, messageId)
    {
    }

    /// <summary>
    /// Only a nest holding an egg takes a heater; any other building is refused with an alert.
    /// </summary>
    public override bool IsValidBuilding(PlaceableBuildingBase building)
    {
        PlaceableDragonNest nest = building as PlaceableDragonNest;
        if (nest == null || !nest.HasAnEgg)
        {
            Locator.UIForMyTown.AlertMessageManager.ShowAlert(UITools.GetLocalizedCopy(NEST_WITHOUT_EGG_ALERT));
            return false;
        }
        return base.IsValidBuilding(building);
    }

    public override void SetSelectedBuilding(PlaceableBuildingBase building)
    {
        PlaceableDragonNest nest = (PlaceableDragonNest)building;
        nest.SetHeater(data);
        Locator.Transactions.EnqueueTransaction(CreateTransaction(nest.BasicInfo.ElementID));

        if (Locator.Chat.GizmoUsed != null)
        {
            Locator.Chat.GizmoUsed(messageId);
        }
    }

    private GizmoTransaction CreateTransaction(string nestId)
    {
        if (data.name == GizmoName.StandardEggHeater)
        {
            return new SetStandardEggHeaterTransaction(nestId, messageId);
        }
        return new SetMiniatureEggHeaterTransaction(nestId, messageId);
    }
}
