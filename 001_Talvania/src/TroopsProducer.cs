using System.Collections.Generic;

/// <summary>
/// What a troop producing building makes: its queue of troops, kept in the building's saved
/// queue.
/// </summary>
public class TroopsProducer
{
	public SummoningQueue Queue { get; private set; }

	public TroopsProducer(List<TroopSummoningData> queueData)
	{
		Queue = new SummoningQueue(queueData);
	}
}
