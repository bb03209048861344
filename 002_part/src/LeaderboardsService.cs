/*
 * Requests leaderboard rankings for the current user and, on success, publishes player rankings,
 * guild rankings and the user's own position to the kingdom manager singleton. StartService sends
 * the request only for a valid user id; ProcessWebServiceResults supplies leaderboard containers
 * before the base processes the reply, and SetData later reads info back as that type.
 */
using Talvania.Utils;
using System.Collections;
using UnityEngine;

public class LeaderboardsService : ServiceBase
{
    protected const string CALL_STRING = "ranking/getLeaderBoards";

    public void StartService(MonoBehaviour caller) {
        string userId = DragonSessionInformation.Instance.UserId;
        // An invalid id only logs an error; no request is sent.
        if (Helpers.IsValidUserId(userId)) {
            RequestOnlineService(caller, CALL_STRING, userId, 
                new Hashtable(), ServerSettings.Instance.RankingsDomain);
            return;
        } 
        Talvania.Utils.Logger.Log("Error on call leaderboards service, the ID " + userId.ToString() +
                   " is invalid.", Talvania.Utils.DebugLogType.ERROR); 
    }

    protected override void ProcessWebServiceResults(Hashtable data, string url) {
        simulatedData = new LeaderboardsDataContainer();
        info = new LeaderboardsDataContainer();
        base.ProcessWebServiceResults(data, url);
    }

    protected override void HandleWebServiceError(WebServiceErrorCode code, 
            string message) {
        // Banned and naughty-user errors are swallowed here; every other code goes to the base
        // handler.
        if (code != WebServiceErrorCode.USER_BANNED) {
            if (code != WebServiceErrorCode.NAUGHTY_USER) {
                base.HandleWebServiceError(code, message);
            }
        }
    }
    
    protected override void OnFinishSuccesService() {
        // Rankings are published before the base success step runs.
        SetData();
        base.OnFinishSuccesService();
    }
    
    private void SetData() {
        LeaderboardsDataContainer leaderboardsDataContainer = info as LeaderboardsDataContainer;
        MyKingdomManagerBase.Instance.RankingPlayersData = leaderboardsDataContainer.usersRanking.ConvertAll<IRankingPlayerData>(
            (RankingPlayerDataContainer x) =>
            x); 
        MyKingdomManagerBase.Instance.RankingGuildsData = leaderboardsDataContainer.guildsRanking.ConvertAll<IRankingGuildData>(
            (RankingGuildDataContainer x) =>
            x);
        MyKingdomManagerBase.Instance.UserRankingPosition = leaderboardsDataContainer.consultantPosition;
    }
}
