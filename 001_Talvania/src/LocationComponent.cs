using System.Collections;

/// <summary>
/// The tile an element is placed on, given by its lowest tile.
/// </summary>
public class LocationComponent : TransactionComponent
{
	private const string LOWEST_TILE_KEY = "lowestTile";

	private Tile lowestTile;

	public LocationComponent(Tile lowestTile)
	{
		this.lowestTile = lowestTile;
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		hashtable.Add(LOWEST_TILE_KEY, lowestTile.ToHashTable());
	}

	public string GetDebugText()
	{
		return "LowestTile=" + lowestTile;
	}
}
