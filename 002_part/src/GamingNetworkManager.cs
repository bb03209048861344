/*
 * Initialises the gaming network at start and checks its id again on each resume.
 */
using UnityEngine;

public class GamingNetworkManager : MonoBehaviour
{

	void Start ()
	{
		Locator.GamingNetwork.Init ();
	}

	void OnApplicationPause (bool isPaused)
	{
		if (!isPaused) {
			Locator.GamingNetwork.CheckGamingNetworkId ();
		}
	}
}
