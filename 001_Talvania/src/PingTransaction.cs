/// <summary>
/// Base for ping transactions; adds no components of its own beyond type and timestamp.
/// </summary>
public abstract class PingTransaction : Transaction
{
	protected PingTransaction() : base()
	{}
}
