/*
 * Requests the current game version with no parameters; CurrentVersion reads it from the reply and
 * throws NullReferenceException while info is not a CurrentVersionContainer.
 */
using System.Collections;
using UnityEngine;

public class VersionControlService : ServiceBase
{
    protected const string CALL_STRING = "user/getGameVersion";

    public string CurrentVersion => (info as CurrentVersionContainer).version;

    public void StartService(MonoBehaviour caller)
    {
        RequestOnlineService(caller, CALL_STRING);
    }

    protected override void ProcessWebServiceResults(Hashtable data, string url)
    {
        info = new CurrentVersionContainer();
        base.ProcessWebServiceResults(data, url);
    }
}
