using UnityEngine;

/// <summary>
/// Shared Helpers: Helper Class for both the client and the server.
/// </summary>
public static class SharedHelpers
{
    /// <summary>
    /// This forwards to GetLevelForXP unchanged.
    /// </summary>
    public static int GetLevelForXP_(int xp)
    {
        return GetLevelForXP(xp);
    }

    /// <summary>
	/// Gets the level for the given xp.
	/// </summary>
	/// <returns>The level for xp.</returns>
	public static int GetLevelForXP(int xp)
	{
		int dummy1, dummy2;
		// The remaining and missing XP outputs are discarded here.
		return GetLevelForXP(xp, out dummy1, out dummy2 );
	}

	/// <summary>
	/// Gets the level for the given xp.
	/// Also returns how much xp is still remaining and how much xp is still missing until the user can level up.
	/// </summary>
	/// <returns>The level for xp.</returns>
	/// <param name="xp">Xp.</param>
	/// <param name="remainingXP">Remaining XP.</param>
	/// <param name="missingXPForNextLevel">Missing XP for next level.</param>
	public static int GetLevelForXP(int xp, out int remainingXP, out int missingXPForNextLevel)
	{
		int level = 1; // We start at level 1
		missingXPForNextLevel = 0;
		remainingXP = xp;

		while(true)
		{
			// Reaching the next level from level n costs n * 60 XP, so reaching level n costs 30 *
			// n * (n - 1) in total.
			int xpNeededForLevel = level * 60;
			
			// Example: 200 XP spends 60, then 120, leaving 20, which is below 180, so the result
			// is level 3 with 20 remaining and 160 missing.
			if(remainingXP < xpNeededForLevel)
			{
				// Zero or negative XP never enters the loop, so it returns level 1 with 60 - xp
				// missing.
				missingXPForNextLevel = xpNeededForLevel - remainingXP;
				break;
			}
			
			remainingXP = remainingXP - xpNeededForLevel;
			level++;
		}

		return level;
	}
	
	public static int GetHonorEarnedByStars(int maximumHonorToGain, int honorToLose, int numberOfStarsObtained, int maxNumberOfStars)
	{
		// Any star gives a share of the maximum, rounded up: 20 honor with 1 of 3 stars gives 7.
		// With zero stars the honor is lost as a negative value.
		if(numberOfStarsObtained > 0)
			return (int)Mathf.CeilToInt((float)maximumHonorToGain * (float)numberOfStarsObtained / maxNumberOfStars);
		else
			return -honorToLose;
	}
	
	
	public static int GetResourceTypeForRaid()
	{
		return 1;
	}	

	/// <summary>
	/// Cost function for the simplified raid
	/// </summary>
	/// <returns>The cost for the raid.</returns>
	/// <param name="xp">Xp.</param>
	public static int CalcCostForRaid(int xp)
	{	
		// The raid cost is level times raidCostFactor; 200 XP gives level 3, so the cost is 30.
		return GetLevelForXP(xp) * (int)SharedConstants.raidCostFactor;			
	}
}
