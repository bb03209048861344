/*
 * Sends a gift payload and the device UUID to the reward endpoint for the current session user. It
 * logs the raw response as JSON and, on success, credits the returned amber to the town's resource
 * containers. StartService must run first, since it installs the AddRewardAmberAndroid that the
 * success handler casts info back to.
 */
using System.Collections;
using UnityEngine;

public class AndroidRewardService : ServiceBase
{
    protected const string CALL_STRING = "user/setRalratiaReward";
    private const string GIFT = "giftData";
    private const string UUID = "UUID";
    /// <summary>
    /// Holds the amber from the last successful reward, and stays 0 until one succeeds.
    /// </summary>
    private int amberReward = 0;

    public int AmberReward
    {
        get { return this.amberReward; }
    }

    public void StartService(MonoBehaviour caller, string giftData)
    {
        string userId = DragonSessionInformation.Instance.UserId;
        // With an invalid user id nothing is sent, and no callback or warning follows.
        if (Helpers.IsValidUserId(userId))
        {     
            Hashtable postData = new Hashtable();
            postData.Add(GIFT, giftData);
            postData.Add(UUID, RalratiaManager.Instance.Platform.GetUUID());
            this.info = new AddRewardAmberAndroid();
            this.RequestOnlineService(caller, CALL_STRING, userId, postData);
        }
    }

    protected override void ProcessWebServiceResults(Hashtable data, string url)
    {
        Debug.Log(JSON.JsonEncode(data));
        base.ProcessWebServiceResults(data, url);
    }

    protected override void OnFinishSuccesService()
    {
        int amountNotUsed = 0;
        // Reads the populated info and stores the amber as resource type 3 before the success is
        // raised, so its listeners read this gift's AmberReward.
        this.amberReward = (this.info as AddRewardAmberAndroid).Amber;
        MyTownManager.Instance.ResourceContainers.Store(3, this.amberReward, out amountNotUsed);
        base.OnFinishSuccesService();
    }
}
