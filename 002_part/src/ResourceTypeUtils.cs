/*
 * Helpers for the resource types that buildings hold, and for reading a ResourceType by name from
 * a Hashtable.
 */
using UnityEngine;
using System.Collections;

public static class ResourceTypeUtils 
{
	public static ResourceType[] AllResourceTypesContainedByBuildings
	{
		get
		{
			// Returns a new array on each call; unlike CanBeContainedByBuildings, it leaves out
			// Essence.
			return new ResourceType[] {ResourceType.Iron, ResourceType.Lumber, ResourceType.Brightsteel};
		}
	}
	
	public static ResourceType GetFromHashtable(Hashtable table, string key)
	{
		string resourceTypeName = (string) Helpers.GetHashtableValue(table, key, string.Empty, false);
		object enumMember = Helpers.GetEnumMemberFromName(typeof(ResourceType), resourceTypeName);

		// A name with no matching enum member ends in a warning and ResourceType.Invalid.
		if(enumMember != null)
		{
			return (ResourceType) enumMember;
		}

		Debug.LogWarning("Unknown ResourceType found: " + resourceTypeName);
		return ResourceType.Invalid;
	}

	public static bool CanBeContainedByBuildings(ResourceType type)
	{
        return type == ResourceType.Iron
            || type == ResourceType.Lumber
            || type == ResourceType.Brightsteel
            || type == ResourceType.Essence;
	}
}
