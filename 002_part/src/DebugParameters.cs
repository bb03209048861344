using UnityEngine;

/// <summary>
/// Settings for debug builds: the artificial delay of web-service answers and the simulated
/// backend. Loaded from the DebugParameters asset in Resources.
/// </summary>
public class DebugParameters : ScriptableObject
{
	public const string ASSET_NAME = "DebugParameters";

	[SerializeField]
	private DebugConnectionParameters connectionParameters = new DebugConnectionParameters();

	[SerializeField]
	private SimulatedBackend simulatedBackend = new SimulatedBackend();

	private static DebugParameters instance;

	public static DebugParameters Instance
	{
		get
		{
			if (instance == null)
			{
				instance = Resources.Load<DebugParameters>(ASSET_NAME);
			}
			return instance;
		}
	}

	public DebugConnectionParameters ConnectionParameters
	{
		get { return connectionParameters; }
	}

	public SimulatedBackend SimulatedBackend
	{
		get { return simulatedBackend; }
	}
}
