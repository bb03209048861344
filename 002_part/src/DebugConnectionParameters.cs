/// <summary>
/// Connection settings of the debug parameters.
/// </summary>
[System.Serializable]
public class DebugConnectionParameters
{
	/// <summary>
	/// A simulated service waits this long before it answers; 0 answers at once.
	/// </summary>
	public float webServiceResponseDelayInSeconds;
}
