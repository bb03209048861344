/// <summary>
/// A new element placed in the town: its id, its lowest tile and its subtype.
/// </summary>
public abstract class PlaceElementTransaction : Transaction
{
	public PlaceElementTransaction(string elementId, Tile lowestTile, int subtype) : base()
	{
		this.AddComponent(new ElementComponent(elementId));
		this.AddComponent(new LocationComponent(lowestTile));
		this.AddComponent(new SubtypeComponent(subtype));
	}
}
