/*
 * Adds a list of snatched eggs to the enemy-town scene status. Each call to AddEggSnatched appends
 * a new EggData. The getter returns that same list instance, so callers can change it.
 */
using System.Collections.Generic;
using UnityEngine;


public class SceneElementStatusAtEnemyKingdom : SceneElementStatusAtEnemyTown
{
    private List<EggData> snatchedEggs = new List<EggData>();

    public List<EggData> SnatchedEggs
    {
        get
        {
            return snatchedEggs;
        }
    }
    public void AddEggSnatched(DragonType eggType, string nestID)
    {
        var eggData = new EggData(eggType, nestID);
        snatchedEggs.Add(eggData);
    }
}
