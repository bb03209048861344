public enum ReplayState
{
	Running
}
