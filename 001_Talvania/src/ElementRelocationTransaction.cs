/*
 * Base for moving an element; sends its id and a location built from its lowest tile.
 */
using UnityEngine;

public abstract class ElementRelocationTransaction : Transaction
{
	public ElementRelocationTransaction(string elementId, Tile lowestTile) : base()
	{
		this.AddComponent(new ElementComponent(elementId));
		this.AddComponent(new LocationComponent(lowestTile));
	}
}
