/// <summary>
/// What the start-up screens are doing: sending a request to the server, or waiting for the
/// player.
/// </summary>
public enum LoadingState
{
	Waiting,
	Sending
}
