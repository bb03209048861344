/*
 * Lists the resource types a building stores. BuildingDataCollection matches only the first entry.
 */
using System.Collections.Generic;

[System.Serializable]
public class ResourceBuildingExtraData
{
    public List<int> storedResourceTypes = new List<int>();
}
