/*
 * Holds one player's ranking entry as loaded from data and exposes it through IRankingPlayerData.
 */
using UnityEngine;

public class RankingPlayerDataContainer : IContainer, IRankingPlayerData 
{
	[DataSource(DataSourceType.Static, defaultValue = "-1")]
	public string userId;
	[DataSource(DataSourceType.Static, defaultValue = "")]
	public string userName;
	[DataSource(DataSourceType.Static, defaultValue = 0)]
	public int xp;
	[DataSource(DataSourceType.Static, defaultValue = 0)]
	public DragonFamily riderFamily;
	[DataSource(DataSourceType.Static, defaultValue = 0)]
	public int honor;
	[DataSource(DataSourceType.Static, defaultValue = 0)]
	public int position;

	#region IRankingPlayerData implementation
	public string Id 
	{
		get
		{
			return userId;
		}
	}

	public string Name 
	{
		get
		{
			return userName;
		}
	}

	public int Honor 
	{
		get
		{
			return honor;
		}
	}

	public int Level 
	{
		get
		{
			// Level is not stored; it is recomputed from xp on every read, so xp is the only value
			// to change when moving a player between levels.
			return SharedHelpers.GetLevelForXP(xp);
		}
	}

	public int Position 
	{
		get
		{
			return position;
		}
	}

	#endregion

	#region IContainer implementation

	public void OnDataPopulated()
	{
	}

	#endregion
}
