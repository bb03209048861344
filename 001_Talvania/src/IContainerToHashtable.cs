using System.Collections;

/// <summary>
/// Data that is sent back to the server as a Hashtable with the same keys it was read from.
/// </summary>
public interface IContainerToHashtable
{
	Hashtable ToHashTable();
}
