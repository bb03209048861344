using UnityEngine;

/// <summary>
/// The last request a service made: where it went, what it posted and who runs its coroutines.
/// </summary>
public struct OnlineServiceCallData
{
	public string url;
	public WWWForm parameters;
	public MonoBehaviour caller;
}
