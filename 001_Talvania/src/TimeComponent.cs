using System.Collections;

/// <summary>
/// The time (seconds since 1970) at which the operation of a transaction happened.
/// </summary>
public class TimeComponent : TransactionComponent
{
	private const string TIME_KEY = "time";

	private int time;

	public TimeComponent()
	{
		this.time = Helpers.GetCurrentTimeStamp();
	}

	public void PopulateHashtable(Hashtable hashtable)
	{
		hashtable.Add(TIME_KEY, time);
	}

	public string GetDebugText()
	{
		return "Time=" + time;
	}
}
