using System.Collections;

/// <summary>
/// The single player level that is started.
/// </summary>
public class SinglePlayerStarComponent : TransactionComponent
{
	private const string LEVEL_KEY = "level";

	private int level;

	public SinglePlayerStarComponent(int level)
	{
		this.level = level;
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		hashtable.Add(LEVEL_KEY, level);
	}

	public string GetDebugText()
	{
		return "SinglePlayerLevel=" + level;
	}
}
