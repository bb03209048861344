/*
 * Rebuilds a ReplayContainer from the JSON text written by ReplayEncoder, going through a
 * Hashtable and the container populator.
 */
using System.Collections;

public class ReplayDecoder
{
	public ReplayContainer Decode(string encodedData)
	{		
		Hashtable replayDataHashtable = JSON.JsonDecode(encodedData) as Hashtable;
		return ReadContainer(replayDataHashtable);
	}

	private ReplayContainer ReadContainer(Hashtable hashtable)
	{
		InformationContainerPopulator  populator = new InformationContainerPopulator();
		ReplayContainer container = new ReplayContainer();

		// A failed population only logs a warning; the container is returned anyway.
		bool populatedOk = populator.Populate(container, hashtable, null);

		if(populatedOk == false)
		{  
			UnityEngine.Debug.LogWarning("The Hashtable used to populate ReplayContainer is not valid.");
		}
		
		return container;
	}
}
