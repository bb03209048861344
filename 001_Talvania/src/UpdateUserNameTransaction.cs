/// <summary>
/// Base transaction whose only component is the new username.
/// </summary>
public abstract class UpdateUserNameTransaction : Transaction
{
	// Constructor
	public UpdateUserNameTransaction(string username)
	{
		AddComponent(new UsernameComponent(username));
	}
}
