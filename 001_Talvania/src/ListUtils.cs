using System.Collections;
using System.Collections.Generic;

public static class ListUtils
{
	/// <summary>
	/// The table form of each element, in list order, as the server expects a list of containers.
	/// </summary>
	public static ArrayList GetListOfHashTables<T>(List<T> list) where T : IContainerToHashtable
	{
		ArrayList result = new ArrayList();
		foreach (T item in list)
		{
			result.Add(item.ToHashTable());
		}
		return result;
	}
}
