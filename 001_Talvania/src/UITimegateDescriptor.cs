/// <summary>
/// Wraps a time gate to expose its elapsed, total and remaining seconds, its elapsed fraction, and
/// a localized remaining-time string.
/// </summary>
public class UITimegateDescriptor
{
	public UITimegateDescriptor(TimeGate timegate)
	{
		this.Timegate = timegate;
	}
	
	public TimeGate Timegate { get; private set; }
	public float ElapsedTimeInSeconds { get { return Timegate.ElapsedTimeInSeconds; } }
	public float TotalTimeInSeconds { get { return Timegate.Duration; } }
	
	public float RemainingTimeInSeconds { get { return TotalTimeInSeconds - ElapsedTimeInSeconds; } }
	
	public float ElapsedPercentage { get { return ElapsedTimeInSeconds / TotalTimeInSeconds; } }
	
	public string ReadableRemainingTime { 
		get 
		{ 
			// Remaining seconds are truncated to int, so 90.7 becomes 90, and a non-positive
			// duration gives an empty string.
			if (this.TotalTimeInSeconds > 0) return UITools.SecondsToLocalizedStringForTimeProgress((int)RemainingTimeInSeconds, true); 
			else return string.Empty;
		}
	}
}
