/// <summary>
/// A building that houses the town's troops: its level says how much room they have, and the
/// troops stand by it.
/// </summary>
public abstract class PlaceableTroopsContainer : PlaceableBuildingBase
{
}
