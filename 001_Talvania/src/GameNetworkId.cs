using System.Collections;

/// <summary>
/// The player's id on the gaming network, empty while the player is not signed in. The server
/// links it to the player's account.
/// </summary>
public class GameNetworkId
{
	private const string NETWORK_ID = "networkId";

	public string NetworkId { get; set; }

	public GameNetworkId()
	{
		NetworkId = string.Empty;
	}

	public bool HasNetworkId
	{
		get { return !string.IsNullOrEmpty(NetworkId); }
	}

	public Hashtable ToHashtable()
	{
		Hashtable table = new Hashtable();
		table.Add(NETWORK_ID, NetworkId);
		return table;
	}
}
