/*
 * Leaderboard container whose two required ranking lists are sorted by ascending position once
 * population finishes.
 */
using System;
using System.Collections.Generic;

public class LeaderboardsDataContainer : IContainer
{
    [DataSourceAttribute(DataSourceType.Backend)]
    public List<RankingPlayerDataContainer> usersRanking;
    [DataSourceAttribute(DataSourceType.Backend)]
    public List<RankingGuildDataContainer> guildsRanking;
    [DataSourceAttribute(DataSourceType.Backend, defaultValue = 0)]
    public int consultantPosition;
    
    public void OnDataPopulated()
    {
        // List.Sort is unstable, so entries with equal positions may end up in any order.
        guildsRanking.Sort((a,b) =>
        {
            return a.position.CompareTo(b.position);
        });
        
        usersRanking.Sort((a, b) =>
        {
            return a.position.CompareTo(b.position);
        });
    }
}
