/// <summary>
/// Where a replay is: its town loading, its raid playing, or its raid over.
/// </summary>
public enum ReplayState
{
	Loading,
	Running,
	Finished
}
