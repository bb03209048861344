/*
 * Holds an elapsed time in seconds and a scheduled time, both 0 when missing, and writes them as
 * plain ints into a hashtable. EggContainer nests it as an egg's original time gate.
 */
using System.Collections;

public class TempTimeGateData : IContainer
{
	private const string TIME_IN_SECS = "elapsedTimeInSeconds";
	private const string SCHEDULED_TIME = "scheduledTime";
	
	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = 0, optional = true) ]
	public int elapsedTimeInSeconds = 0;

	[ DataSourceAttribute(DataSourceType.Mandatory, defaultValue = 0, optional = true) ]
	public int scheduledTime = 0;
	
	#region IContainer implementation
	public void OnDataPopulated() {}
	
	public Hashtable ToHashtable()
	{
		Hashtable table = new Hashtable();
		table.Add(TIME_IN_SECS, elapsedTimeInSeconds);
		table.Add(SCHEDULED_TIME, scheduledTime);
		
		return table;
	}
	#endregion
}
