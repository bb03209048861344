/// <summary>
/// Shared Constants just for Shared purposes =)
/// </summary>
public class SharedConstants
{
	private static int terrainSize = 34; // Tile Size for the whole map
	/// <summary>
	/// 300 seconds is a five-minute session.
	/// </summary>
	private static int sessionTimeInSeconds = 300; // A session lasts for ...

	/*
	 * The factor to be applied to the cost function for the simplified version of the raid.
	 * The formula is (xp.level * SharedConstants.raidCostFactor)
	 */
	public static int raidCostFactor = 10;
	
	/// <summary>
	/// Gets the size of the terrain.
	/// </summary>
	/// <returns>The terrain size.</returns>
	public static int GetTerrainSize()
	{
		return terrainSize;
	}

	/// <summary>
	/// Gets the session time in seconds.
	/// </summary>
	/// <returns>The session time in seconds.</returns>
	public static int GetSessionTimeInSeconds()
	{
		return sessionTimeInSeconds;
	}
}
