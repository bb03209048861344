/*
 * Wraps one per-level stats list and answers level lookups and a healing test against it.
 * Out-of-range levels log a warning and fall back to the level-1 entry.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DragonDataForTransactions
{
    private List<DragonDataForTransactionsPerLevel> stats = new List<DragonDataForTransactionsPerLevel>();

    public DragonDataForTransactions(List<DragonDataForTransactionsPerLevel> stats)
    {
        this.stats = stats;
    }

    public int LevelCount { get { return stats.Count; } }

    public DragonDataForTransactionsPerLevel GetDataForLevel(int level)
    {
        // The valid range is 1 to the list's count. Entries are then matched by their Level value,
        // not by index, so Find returns null when no entry has that level.
        if (level < 1 || level > LevelCount)
        {
            Debug.LogWarning("Invalid dragon level data requested: " + level + " (" + LevelCount + ")");
            return stats.Find(b => b.Level == 1);
        }
        return stats.Find(b => b.Level == level);
    }
	
	public bool IsHealing(int level,int currentHealth)
	{
		int maxHealth = GetDataForLevel (level).MaxHitPoints;
		
		// A dragon counts as healing whenever its health is below the maximum for its level.
		return currentHealth<maxHealth;
	}
}
