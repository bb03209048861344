/*
 * Sends breeding data plus the device UUID for the session user, and exposes the egg from the
 * parsed response.
 */
using System.Collections;
using UnityEngine;

[DataSource(DataSourceType.Real)]
public class EggBreedingService : ServiceBase
{
    private const string CALL_STRING = "user/eggBreeding";
    private const string UUID_KEY = "UUID";

    public void StartService(MonoBehaviour caller, EggBreedingServiceData breedingData)
    {
        string userId = DragonSessionInformation.Instance.UserId;
        Hashtable sendData = breedingData.ToHashtable();
        string uuid = RalratiaManager.Instance.Platform.GetUUID();
        sendData.Add(UUID_KEY, uuid);

        this.RequestOnlineService(caller, CALL_STRING, userId, sendData);
    }

    protected override void ProcessWebServiceResults(Hashtable data, string url)
    {
        // New containers are made for every response, so a previous result is not carried into
        // this one.
        this.simulatedData = new EggBreedingContainer();
        this.info = new EggBreedingContainer();
        base.ProcessWebServiceResults(data, url);
    }

    protected override void SetDebugData()
    {
        this.simulatedData = DebugParameters.Instance.SimulatedBackend.eggBreeding;
    }

    /// <summary>
    /// Reads the container made in ProcessWebServiceResults, so call it only after a response.
    /// </summary>
    public EggContainer GetEgg()
    {
        return (this.info as EggBreedingContainer).egg;
    }
}
