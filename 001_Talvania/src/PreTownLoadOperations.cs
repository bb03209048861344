using System;

/// <summary>
/// What a town scene does before its elements are loaded. The town manager starts the operations
/// and is called back once they are done; these ones have nothing to wait for.
/// </summary>
public class PreTownLoadOperations
{
	private Action onDone;

	public PreTownLoadOperations()
	{
	}

	protected LevelLoader LevelLoader
	{
		get { return LevelLoader.Instance; }
	}

	public void Start(Action onDone)
	{
		this.onDone = onDone;
		Execute();
	}

	/// <summary>
	/// Subclasses call Done when their operations end, at once or later.
	/// </summary>
	protected virtual void Execute()
	{
		Done();
	}

	protected void Done()
	{
		onDone();
	}
}
